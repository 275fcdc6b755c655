/*
 * Wraps an absolute URI as a web view resource of type Link, and Compose returns that URI
 * unchanged. ToString writes it as "link:" followed by the absolute URI, and TryParse rebuilds an
 * equal instance from the namespace and that body, so the text form round-trips.
 */
using System;

namespace Events.ViewModels
{
    sealed class LinkWebViewResource : WebViewResource, IEquatable<LinkWebViewResource>
    {
        const string Namespace = "link";
        readonly Uri _uri;

        public LinkWebViewResource(Uri uri) : base()
        {
            if (uri == null) throw new ArgumentNullException(nameof(uri));

            _uri = uri;
        }

        public override Uri Compose()
        {
            return _uri;
        }

        public override WebViewResourceType Type
        {
            get { return WebViewResourceType.Link; }
        }

        public bool Equals(LinkWebViewResource other)
        {
            return other != null && _uri.Equals(other._uri);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LinkWebViewResource);
        }

        public override string ToString()
        {
            return $"{Namespace}:{_uri.AbsoluteUri}";
        }

        public override int GetHashCode()
        {
            return 11 + 13 * _uri.GetHashCode();
        }

        /// <summary>
        /// Claims only the "link" namespace. The body must be an absolute URI, otherwise the Uri
        /// constructor throws instead of this method returning false.
        /// </summary>
        public static bool TryParse(string @namespace, string body, out WebViewResource result)
        {
            if (@namespace == Namespace)
            {
                result = new LinkWebViewResource(new Uri(body, UriKind.Absolute));
                return true;
            }

            result = null;
            return false;
        }
    }
}
