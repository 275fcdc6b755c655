/*
 * Turns an incoming link string into a receiver that opens a networking web page in a
 * UniversalWebViewModel, launched from the splash screen. TryCreate tests two anchored patterns in
 * order: first a custom-scheme autologin link, then an https meeting redirect link; anything else
 * yields null. Receive moves to the UI thread and calls the subclass's ReceiveOnUiThread. That
 * method looks up the conference's server settings, falling back to the defaults, and composes the
 * target URI. It then launches the request through AndroidActivityTaskLauncher.
 * MeetingLinkReceiver reuses the autologin receiver's stored ids and request building, and only
 * swaps the URI it composes.
 */
using System;
using System.Text.RegularExpressions;
using Android.App;
using Events.Android.Navigation;
using Events.Components.Util;
using Events.Conference;
using Events.Services.Localization;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.Android.Utils.DeepLinking
{
    /// <summary>
    /// Subclasses supply only ReceiveOnUiThread; creation goes through the static TryCreate
    /// factory.
    /// </summary>
    internal abstract class DeepLinkReceiver
    {
        /// <summary>
        /// Tries to create <see cref="DeepLinkReceiver"/> based on data string.
        /// </summary>
        /// <param name="dataString">Data string in <see cref="Intent.Data">intent data</see>.</param>
        public static DeepLinkReceiver TryCreate(string dataString)
        {
            // An empty string is allowed here; it fails both patterns and gives null.
            if (dataString == null)
            {
                throw new ArgumentNullException(nameof(dataString));
            }

            // Scheme is "bravodor" plus 1–10 digits, then /workflow/numericConferenceId/component.
            // An optional tail may hold only letters, digits, '=', '?', '&' and '%'.
            const string pattern = @"^bravodor[0-9]{1,10}://bravodor.com/(?<workflow>\w+)/(?<conferenceId>\d+)/(?<component>\w+)(?<params>[a-zA-Z0-9=?&%]*)$";
            // The pattern is anchored with ^ and $, so trailing text outside the allowed
            // characters makes the whole match fail rather than being ignored.
            var regex = new Regex(pattern);
            var match = regex.Match(dataString);
            if (match.Success)
            {
                // A string that matches the first pattern never reaches the meeting pattern, even
                // when the autologin factory returns null.
                return TryCreateAutologinReceiver(match);
            }

            // https, any host and path prefix, then numeric app id, numeric conference id, a
            // segment of word characters, commas or hyphens, and finally /redirect/meetings/
            // followed by a numeric meeting id and a numeric pin.
            const string meetingPattern = @"^https://(.*)/(?<appId>\d+)/(?<conferenceId>\d+)/([\w,-]+)/redirect/meetings/(?<meetingId>\d+)/(?<pin>\d+)$";
            var meetingRegex = new Regex(meetingPattern);
            var meetingMatch = meetingRegex.Match(dataString);
            if (meetingMatch.Success)
            {
                return TryCreateMeetingReceiver(meetingMatch);
            }

            return null;
        }

        /// <summary>
        /// Callers may invoke this from any thread; the actual UI work always runs on the
        /// activity's UI thread.
        /// </summary>
        public void Receive(SplashScreenActivity activity)
        {
            activity.RunOnUiThread(() =>
            {
                ReceiveOnUiThread(activity);
            });
        }

        protected abstract void ReceiveOnUiThread(SplashScreenActivity activity);

        protected void LaunchViewModelRequest(SplashScreenActivity activity, MvxViewModelRequest request)
        {
            var launcher = new AndroidActivityTaskLauncher(activity);
            launcher.LaunchApplicationAndStartRequest(request);
        }

        /// <summary>
        /// Returns a receiver only for a startup/networking link whose query has action=autologin
        /// and a pin; every other combination gives null.
        /// </summary>
        private static AutologinLinkReceiver TryCreateAutologinReceiver(Match regexMatch)
        {
            var conferenceIdValue = RegexUtils.GetValueIfSuccess(regexMatch.Groups, "conferenceId");
            // The regex only guarantees digits, so a conference id too large for int (for example
            // 11 digits) fails here and yields null.
            if (!int.TryParse(conferenceIdValue, out int conferenceId))
            {
                return null;
            }

            var component = regexMatch.Groups["component"].Value;
            var workflow = regexMatch.Groups["workflow"].Value;
            var queryParams = regexMatch.Groups["params"].Value;

            var queryParamsDictionary = new System.Collections.Generic.Dictionary<string, string>();

            // The tail must start with '?' and be longer than three characters: "?a=b" (length 4)
            // is parsed, while "?a=" is ignored and leaves the dictionary empty.
            if (queryParams != null && queryParams.Length > 3 && queryParams.IndexOf('?') == 0)
            {
                queryParams = queryParams.Substring(1);

                // Values are stored exactly as written, with no URL decoding, so "%20" stays as
                // three characters. Example: "?action=autologin&pin=1234" gives action →
                // "autologin" and pin → "1234"; an empty segment from "&&" has no '=' and is
                // dropped.
                var keyValue = queryParams.Split('&');
                foreach (var param in keyValue)
                {
                    var item = param.Split('=');

                    // Pairs without exactly one '=' are skipped. A repeated key keeps its
                    // last value (a link from outside must not crash the splash screen).
                    if (item.Length == 2)
                    {
                        queryParamsDictionary[item[0]] = item[1];
                    }
                }
            }

            // When no action key exists, action is null and the comparison below fails.
            queryParamsDictionary.TryGetValue("action", out string action);

            // All three comparisons are ordinal and case-sensitive.
            if (component == "networking" && workflow == "startup" && action == "autologin")
            {
                // A missing pin rejects the link, but "pin=" with an empty value passes and stores
                // an empty string.
                if (!queryParamsDictionary.TryGetValue("pin", out string pincode))
                {
                    return null;
                }

                return new AutologinLinkReceiver(conferenceId, pincode);
            }

            return null;
        }

        private static MeetingLinkReceiver TryCreateMeetingReceiver(Match regexMatch)
        {
            // As in the autologin path, a digit run that overflows int rejects the link.
            var conferenceIdValue = RegexUtils.GetValueIfSuccess(regexMatch.Groups, "conferenceId");
            if (!int.TryParse(conferenceIdValue, out int conferenceId))
            {
                return null;
            }

            var meetingIdValue = regexMatch.Groups["meetingId"].Value;
            if (!int.TryParse(meetingIdValue, out int meetingId))
            {
                return null;
            }

            // The pin stays a string, so leading zeros such as "0042" are kept.
            var pincode = regexMatch.Groups["pin"].Value;

            return new MeetingLinkReceiver(conferenceId, pincode, meetingId);
        }
    }

    /// <summary>
    /// Also serves as the base of MeetingLinkReceiver, which inherits its ids and
    /// CreateWebViewRequest.
    /// </summary>
    internal class AutologinLinkReceiver : DeepLinkReceiver
    {
        public AutologinLinkReceiver(int conferenceId, string pincode)
        {
            this.ConferenceId = conferenceId;
            this.Pincode = pincode;
            // Resolved at construction, so the Mvx container must already be set up when TryCreate
            // runs.
            this.CultureInfoProvider = Mvx.Resolve<ICultureInfoProvider>();
        }

        protected int ConferenceId { get; }

        protected string Pincode { get; }

        protected ICultureInfoProvider CultureInfoProvider { get; }

        protected override void ReceiveOnUiThread(SplashScreenActivity activity)
        {
            var conference = Events.Conference.Conference.GetById(this.ConferenceId);
            // An unknown conference id, or one without context, falls back to the default server
            // settings instead of failing.
            var serverSettings = conference?.Context?.ServerSettings ?? Events.Services.ServerConfig.ServerSettings.DefaultSettings;
            var uriComposer = new NetworkingUriComposer(serverSettings);
            var resource = uriComposer.StartupAutologin(this.ConferenceId, this.Pincode);
            var parameters = UniversalWebViewModel.CreateViewModelParametersBundle(resource, Strings.Title_firstLogin, null, false, true, null, Components.Impl.WebViewImageType.Normal, true, $"Networking: \"{Strings.Title_firstLogin}\"");
            var request = this.CreateWebViewRequest(parameters);
            this.LaunchViewModelRequest(activity, request);
        }

        /// <summary>
        /// The request is tagged as a user action and carries the given bundle as the view model's
        /// parameters.
        /// </summary>
        protected MvxViewModelRequest CreateWebViewRequest(IMvxBundle parameters)
        {
            var requestedBy = new MvxRequestedBy(MvxRequestedByType.UserAction);
            var request = new MvxViewModelRequest<UniversalWebViewModel>(parameters, null, requestedBy);
            return request;
        }
    }

    /// <summary>
    /// Differs from its base only in the URI it opens, which also carries the meeting id.
    /// </summary>
    internal class MeetingLinkReceiver : AutologinLinkReceiver
    {
        private readonly int _meetingId;

        public MeetingLinkReceiver(int conferenceId, string pincode, int meetingId)
            : base(conferenceId, pincode)
        {
            this._meetingId = meetingId;
        }

        protected override void ReceiveOnUiThread(SplashScreenActivity activity)
        {
            var conference = Events.Conference.Conference.GetById(this.ConferenceId);
            var serverSettings = conference?.Context?.ServerSettings ?? Events.Services.ServerConfig.ServerSettings.DefaultSettings;
            var uriComposer = new NetworkingUriComposer(serverSettings);
            var resource = uriComposer.NotificationMeetingStatus(this.ConferenceId, this.Pincode, this._meetingId);
            var parameters = UniversalWebViewModel.CreateViewModelParametersBundle(resource, Strings.Title_firstLogin, null, false, true, null, Components.Impl.WebViewImageType.Normal, true, $"Networking: \"{Strings.Title_firstLogin}\"");
            var request = this.CreateWebViewRequest(parameters);
            this.LaunchViewModelRequest(activity, request);
        }
    }
}
