/*
 * Wraps a launch bundle's string data and, when its "url_launcher" entry reads true, exposes the
 * link's flags and fields and turns them into a web view resource. TryParse gates construction,
 * and each property reads the shared bundle dictionary on demand. InternalUrl combines Action,
 * PinCode, MeetingId and ConferenceId to choose which composer call builds the target.
 */
namespace Events.AppStartDelegates
{
    using MvvmCross.Core.ViewModels;

    using Events.Components.Util;
    using Events.Services.ServerConfig;
    using Events.ViewModels;

    public sealed class UrlLauncher
    {
        public const string WasAppOpenedKey = "appWasOpened";

        private readonly IMvxBundle _source;

        public UrlLauncher(IMvxBundle source)
        {
            this._source = source;
        }

        /// <summary>
        /// Returns true and sets result only when the bundle and its Data are non-null and
        /// "url_launcher" matches "True" ignoring case. For example, "true" or "TRUE" pass, while
        /// "1" or "yes" leave result null and return false.
        /// </summary>
        public static bool TryParse(IMvxBundle bundle, out UrlLauncher result)
        {
            string launcher = null;
            result = null;
            var @continue = false;
            if (bundle?.Data != null && bundle.Data.TryGetValue("url_launcher", out launcher))
            {
                if (bool.TrueString.ToUpper().Equals(launcher?.ToUpper()))
                {
                    result = new UrlLauncher(bundle);
                    @continue = true;
                }
            }

            return @continue;
        }

        /// <summary>
        /// Uses the same case-insensitive true test as TryParse; a missing key or any other text
        /// yields false.
        /// </summary>
        public bool WasAppOpened
        {
            get
            {
                string wasAppWasOpenedStr;
                return this._source.Data.TryGetValue(WasAppOpenedKey, out wasAppWasOpenedStr)
                && bool.TrueString.ToUpper().Equals(wasAppWasOpenedStr?.ToUpper());
            }
        }

        public bool IsNetworkingLink
        {
            get
            {
                string isNetworkingLink;
                return this._source.Data.TryGetValue("networking", out isNetworkingLink)
                && bool.TrueString.ToUpper().Equals(isNetworkingLink?.ToUpper());
            }
        }

        /// <summary>
        /// A missing key yields an empty string rather than null, so InternalUrl can compare and
        /// measure these values without null checks.
        /// </summary>
        public string Action
        {
            get
            {
                string action;
                return this._source.Data.TryGetValue("action", out action) ? action : string.Empty;
            }
        }

        public string ConferenceId
        {
            get
            {
                string conferenceId;
                return this._source.Data.TryGetValue("conferenceId", out conferenceId) ? conferenceId : string.Empty;
            }
        }

        private string PinCode
        {
            get
            {
                string pin;
                return this._source.Data.TryGetValue("pin", out pin) ? pin : string.Empty;
            }
        }

        private string MeetingId
        {
            get
            {
                string meeting;
                return this._source.Data.TryGetValue("meeting", out meeting) ? meeting : string.Empty;
            }
        }

        public WebViewResource InternalUrl
        {
            get
            {
                WebViewResource result;
                var composer = new NetworkingUriComposer(ServerSettings.DefaultSettings);
                // ConferenceId is parsed before any branch, so an empty or non-numeric value
                // throws from int.Parse whatever the action is.
                var conferenceId = int.Parse(this.ConferenceId);
                // The action match is case-sensitive. "autologin" with a non-empty pin gives an
                // autologin resource, and "meetingstatus" also needs a meeting id that parses as
                // an int. Anything else falls back to the plain login for the conference.
                if (this.Action.Equals("autologin") && this.PinCode.Length > 0)
                {
                    result = composer.StartupAutologin(conferenceId, this.PinCode);
                }
                else if (this.Action.Equals("meetingstatus") && 
                    this.PinCode.Length > 0 &&
                    this.MeetingId.Length > 0 &&
                    this.ConferenceId.Length > 0)
                {
                    result = composer.NotificationMeetingStatus(conferenceId, this.PinCode, int.Parse(this.MeetingId));
                }
                else
                {
                    result = composer.StartupLogin(conferenceId);
                }

                return result;
            }
        }
    }
}
