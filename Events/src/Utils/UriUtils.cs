/*
 * Extension helpers for building and converting URIs. Each With method copies the URI into a
 * UriBuilder, replaces the path or the query and returns a new Uri, leaving the original
 * unchanged. AppendPath joins path segments, and the conversion helpers turn null or unusable
 * input into null or false.
 */
namespace Events.Utils
{
    using global::System;
    using global::System.Linq;
    using global::System.IO;
    public static class UriUtils
    {
        private const string HttpScheme = "http";
        private const string HttpsScheme = "https";

        public static Uri WithPath(this Uri self, string path)
        {
            return new UriBuilder(self) { Path = path }.Uri;
        }

        public static Uri WithPathAndQuery(this Uri self, string pathAndQuery)
        {
            // Splits at the first '?' only, so 'a/b?x=1?y' gives the path a/b and the query x=1?y.
            var splitted = pathAndQuery.Split(new[] { '?' }, 2);
            UriBuilder builder = new UriBuilder(self) { Path = splitted.First() };
            // Without a '?' only the path changes, and the original query stays. A trailing '?'
            // sets an empty query.
            if (splitted.Length > 1)
            {
                builder.Query = splitted.LastOrDefault() ?? string.Empty;
            }
            return builder.Uri;
        }

        /// <summary>
        /// Placeholders follow string.Format. For example, ('events/{0}', 7) sets the path
        /// events/7.
        /// </summary>
        public static Uri WithPathFormat(this Uri self, string pathFormat, params object[] pathParams)
        {
            return self.WithPath(string.Format(pathFormat, pathParams));
        }

        public static Uri WithQuery(this Uri self, string query)
        {
            return new UriBuilder(self) { Query = query }.Uri;
        }

        public static Uri WithQueryFormat(this Uri self, string queryFormat, params object[] queryParams)
        {
            return self.WithQuery(string.Format(queryFormat, queryParams));
        }

        public static Uri AppendPath(this Uri self, string toAppend)
        {
            var builder = new UriBuilder(self);
            if (builder.Path == null)
            {
                builder.Path = toAppend;
            }
            else
            {
                // Joins with a single '/' and keeps the base path when toAppend starts with one.
                var combined = builder.Path.TrimEnd('/') + "/" + toAppend.TrimStart('/');
                builder.Path = combined;
            }
            return builder.Uri;
        }

        /// <summary>
        /// Changes the given builder and returns it, so calls can be chained.
        /// </summary>
        public static UriBuilder WithSceheme(this UriBuilder self, string scheme)
        {
            self.Scheme = scheme;
            return self;
        }

        public static string UrlFromUri(this Uri uri)
        {
            string url = null;
            if (null != uri)
            {
                url = uri.AbsoluteUri;
            }
            return url;
        }

        public static Uri UriFromUrl(this string url)
        {
            Uri uri = null;
            if (url != null)
            {
                try
                {
                    uri = new UriBuilder(url).Uri;
                }
                catch (Exception)
                {
                    //ignore uri is not set;
                }
            }
            return uri;
        }

        public static bool IsValidUrl(string url)
        {
            bool result = false;
            // Only absolute, well-formed URLs pass, with an http or https scheme in any case. A
            // null string fails here.
            if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                var uri = new UriBuilder(url).Uri;
                if (HttpScheme.Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase) || HttpsScheme.Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
