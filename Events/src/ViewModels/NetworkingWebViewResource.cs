/*
 * Builds networking page URIs from a base URI and a path pattern that holds placeholders for the
 * application id, conference id and culture. CreateTemplate puts the three placeholders in front
 * of the caller's path. Compose fills them in each time it is called, taking the culture from the
 * resolved ICultureInfoProvider, so the same resource can yield different URIs when the preferred
 * culture changes. ToString and TryParse encode and decode all four fields, joined by
 * SeparatorToken, after the "networking" namespace.
 */
using System;
using System.IO;
using Events.Services.Localization;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.ViewModels
{
    sealed class NetworkingWebViewResource : WebViewResource, IEquatable<NetworkingWebViewResource>
    {
        const string Namespace = "networking";
        const string ConferenceIdMark = "[ConferenceId]";
        const string CultureMark = "[Culture]";
        const string AppIdMark = "[AppId]";

        // This character must not appear in the pattern or domain name!
        const char SeparatorToken = '\n';

        readonly string _pattern;
        readonly int _conferenceId;
        readonly int _applicationId;
        readonly Uri _baseUri;

        /// <summary>
        /// Private, so instances come only from CreateTemplate or TryParse. The ids are stored as
        /// given, with no range check.
        /// </summary>
        NetworkingWebViewResource(Uri baseUri, string pattern, int conferenceId, int applicationId)
        {
            if (baseUri == null) throw new ArgumentNullException("baseUri");
            if (pattern == null) throw new ArgumentNullException("pattern");

            _baseUri = baseUri;
            _pattern = pattern;
            _conferenceId = conferenceId;
            _applicationId = applicationId;
        }

        public override Uri Compose()
        {
            var provider = Mvx.Resolve<ICultureInfoProvider>();
            var cultureInfo = provider.GetPreferredCultureForType(CultureInfoType.System);

            var uriBuilder = new UriBuilder(_baseUri);
            var appended = _pattern
                       .Replace(ConferenceIdMark, _conferenceId.ToString())
                       .Replace(CultureMark, cultureInfo.Name)
                       .Replace(AppIdMark, _applicationId.ToString());

            // For example, with pattern "[AppId]/[ConferenceId]/[Culture]/events?x=1", application
            // id 7, conference id 5 and culture "en-US", this gives path "7/5/en-US/events" and
            // query "x=1". A second '?' makes the method throw.
            var parts = appended.Split('?');
            if (parts.Length > 2)
                throw new Exception($"Invalid uri path and query: {parts[0]}");

            // Assigning Path replaces whatever path _baseUri carried, so the base URI only
            // contributes its scheme, host and port to the path.
            uriBuilder.Path = parts[0];
            if (parts.Length == 2)
                uriBuilder.Query = parts[1];

            var uri = uriBuilder.Uri;
            MvxTrace.TaggedTrace(GetType().Name, () => $"Compose => {uri}");

            return uri;
        }

        public override WebViewResourceType Type
        {
            get { return WebViewResourceType.Link; }
        }

        public override string ToString()
        {
            return $"{Namespace}:{_baseUri.AbsoluteUri}{SeparatorToken}{_pattern}{SeparatorToken}{_conferenceId}{SeparatorToken}{_applicationId}";
        }

        public override int GetHashCode()
        {
            return 13 * (11 + 13 * _pattern.GetHashCode()) + 17 * _baseUri.GetHashCode() + 19 * _conferenceId + 23 * _applicationId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NetworkingWebViewResource);
        }

        public bool Equals(NetworkingWebViewResource other)
        {
            return other != null && Equals(_pattern, other._pattern) && Equals(_baseUri, other._baseUri) && _conferenceId == other._conferenceId && _applicationId == other._applicationId;
        }

        public static WebViewResource CreateTemplate(Uri baseUri, string path, int conferenceId, int applicationId)
        {
            // Leading slashes and backslashes are trimmed because Path.Combine treats a rooted
            // path as a fresh start and would drop the placeholders. The parts are joined with the
            // platform's directory separator.
            var pattern = Path.Combine(AppIdMark, ConferenceIdMark, CultureMark, path.TrimStart('/', '\\'));
            return new NetworkingWebViewResource(baseUri, pattern, conferenceId, applicationId);
        }

        public static bool TryParse(string @namespace, string body, out WebViewResource result)
        {
            if (@namespace == Namespace)
            {
                // Expects the four fields in the order ToString writes them. Fewer than four
                // tokens throws IndexOutOfRangeException, non-numeric ids throw FormatException,
                // and any extra tokens are ignored.
                var tokens = body.Split(SeparatorToken);
                var baseUri = new Uri(tokens[0], UriKind.Absolute);
                var pattern = tokens[1];
                var conferenceId = int.Parse(tokens[2]);
                var applicationId = int.Parse(tokens[3]);

                result = new NetworkingWebViewResource(baseUri, pattern, conferenceId, applicationId);
                return true;
            }

            result = null;
            return false;
        }
    }
}
