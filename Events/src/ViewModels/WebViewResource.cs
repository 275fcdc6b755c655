/*
 * Describes what a web view should show: a local path, an absolute link, or a networking page
 * built from a base URI, path, conference id and the app's id. Parse takes a "scheme:tail" string
 * and tries each kind's TryParse in order.
 */
using System;
using Events.AppSettings;
using MvvmCross.Platform;

namespace Events.ViewModels
{
    public abstract class WebViewResource
    {
        public static WebViewResource FromPath(string path)
        {
            return new LocalWebViewResource(path);
        }

        public static WebViewResource FromUri(Uri uri)
        {
            return new LinkWebViewResource(uri);
        }

        /// <summary>
        /// The Uri constructor throws if the string is not an absolute URI.
        /// </summary>
        public static WebViewResource FromUri(string absoluteUri)
        {
            return FromUri(new Uri(absoluteUri, UriKind.Absolute));
        }

        /// <summary>
        /// Reads the application id from app settings at call time.
        /// </summary>
        public static WebViewResource NetworkingComposable(Uri baseUri, string path, int conferenceId)
        {
            var settings = Mvx.Resolve<IAppSettings>();
            return NetworkingWebViewResource.CreateTemplate(baseUri, path, conferenceId, settings.ApplicationId);
        }

        public abstract Uri Compose();

        public abstract WebViewResourceType Type { get; }

        public static WebViewResource Parse(string str)
        {
            if (str == null)
                throw new ArgumentNullException("str");

            // Splits at the first colon only, so "scheme:a:b" gives the scheme "scheme" and the
            // tail "a:b".
            var parts = str.Split(new[] { ':' }, 2);
            if (parts.Length == 2)
            {
                var scheme = parts[0];
                var tail = parts[1];

                WebViewResource result;
                // The first kind that accepts the scheme wins, so networking is tried before link
                // and link before local.
                if (NetworkingWebViewResource.TryParse(scheme, tail, out result))
                    return result;
                if (LinkWebViewResource.TryParse(scheme, tail, out result))
                    return result;
                if (LocalWebViewResource.TryParse(scheme, tail, out result))
                    return result;
            }

            // Reached for a string with no colon or with a scheme that no kind accepts.
            throw new ArgumentException(string.Format("Invalid source: {0}", str));
        }
    }
}
