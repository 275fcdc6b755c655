using System;
using Events.Utils;

namespace Events.ViewModels
{
    sealed class LocalWebViewResource : WebViewResource, IEquatable<LocalWebViewResource>
    {
        const string Namespace = "local";

        static readonly Uri _fileBase = new Uri("file:///");
        readonly string _path;

        public LocalWebViewResource(string path) : base()
        {
            if (path == null) throw new ArgumentNullException(nameof(path));

            _path = path;
        }

        public override Uri Compose()
        {
            return UriUtils.AppendPath(_fileBase, _path);
        }

        public override WebViewResourceType Type
        {
            get { return WebViewResourceType.Zip; }
        }

        public override string ToString()
        {
            return $"{Namespace}:{_path}";
        }

        public override int GetHashCode()
        {
            return 11 + 13*_path.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LocalWebViewResource);
        }

        public bool Equals(LocalWebViewResource other)
        {
            // The static object.Equals compares the strings by value, so paths that differ only in
            // case or separator characters count as different resources.
            return other != null && Equals(_path, other._path);
        }

        public static bool TryParse(string @namespace, string body, out WebViewResource result)
        {
            if (@namespace == Namespace)
            {
                result = new LocalWebViewResource(body);
                return true;
            }

            result = null;
            return false;
        }
    }
}
