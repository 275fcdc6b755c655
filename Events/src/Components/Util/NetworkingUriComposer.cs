/*
 * Builds WebViewResource values for pages on the networking server. Every constructor chains down
 * to a single base Uri, going from conference to context to server settings to NetworkingUri, and
 * that Uri is stored once and never changes. Each public method pairs this base with a fixed path,
 * or with a path formatted by a private helper, plus the conference id. It then hands all three to
 * WebViewResource.NetworkingComposable, which does the final composition.
 */
using Events.Conference;
using Events.Services.ServerConfig;
using Events.ViewModels;
using System;

namespace Events.Components.Util
{
    public class NetworkingUriComposer
    {
        private const string MyOfficePath = "/myoffice";
        private const string EventQuestionsLoginPath = "/questions/login";
        private const string ChatLoginPath = "/chat/login";
        private const string StartupLoginPath = "/start/login";
        private readonly Uri _baseUri;

        /// <summary>
        /// Resolves to conference.Context.ServerSettings.NetworkingUri through the constructor
        /// chain, so the conference is read only at construction.
        /// </summary>
        public NetworkingUriComposer(IConference conference)
            : this(conference.Context)
        {
        }

        public NetworkingUriComposer(ConferenceContext context)
            : this(context.ServerSettings)
        {
        }

        public NetworkingUriComposer(ServerSettings settings)
            : this(settings.NetworkingUri)
        {
        }

        /// <summary>
        /// Stores the base exactly as given, with no checks; every resource built later shares it.
        /// </summary>
        public NetworkingUriComposer(Uri baseNetworkingUri)
        {
            _baseUri = baseNetworkingUri;
        }

        public WebViewResource MyOfficeLogin(int confId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, "offlineoffice/login", confId);
        }

        public WebViewResource MyOfficeProfile(int confId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, "offlineoffice/profile", confId);
        }

        public WebViewResource Networking(int conferenceId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, MyOfficePath, conferenceId);
        }

        public WebViewResource NetworkingLogin(int confId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, "myoffice/login", confId);
        }

        public WebViewResource AttendeeNewMeeting(int conferenceId, int invitedAttendeeId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, AttendeeNewMeetingPath(invitedAttendeeId), conferenceId);
        }

        public WebViewResource AttendeeMeetingStatus(int conferenceId, int meetingId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, AttendeeMeetingStatusPath(meetingId), conferenceId);
        }

        public WebViewResource EventQuestionsLogin(int conferenceId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, EventQuestionsLoginPath, conferenceId);
        }

        public WebViewResource ChatLogin(int conferenceId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, ChatLoginPath, conferenceId);
        }

        public WebViewResource StartupLogin(int conferenceId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, StartupLoginPath, conferenceId);
        }

        public WebViewResource StartupAutologin(int conferenceId, string pincode)
        {
            return WebViewResource.NetworkingComposable(_baseUri, StartupAutologinPath(pincode), conferenceId);
        }

        public WebViewResource NotificationMeetingStatus(int conferenceId, string pincode, int meetingId)
        {
            return WebViewResource.NetworkingComposable(_baseUri, NotificationMeetingStatusPath(pincode, meetingId), conferenceId);
        }

        /// <summary>
        /// For invitedAttendeeId 15 this gives "/attendee/meetings/new/profile/15".
        /// </summary>
        private string AttendeeNewMeetingPath(int invitedAttendeeId)
        {
            return string.Format("/attendee/meetings/new/profile/{0}", invitedAttendeeId);
        }

        private string AttendeeMeetingStatusPath(int meetingId)
        {
            // For meetingId 8 this gives "/attendee/meetings/8".
            return string.Format("/attendee/meetings/{0}", meetingId);
        }

        private string StartupAutologinPath(string pincode)
        {
            // The pincode is inserted as given, so "1234" gives "/autologin/login/1234".
            return string.Format("/autologin/login/{0}", pincode);
        }

        private string NotificationMeetingStatusPath(string pincode, int meetingId)
        {
            // The meeting id goes in the path and the pincode in the query: meetingId 8 with
            // pincode "1234" gives "/notifications/meetings/8?pin=1234".
            return string.Format("/notifications/meetings/{0}?pin={1}", meetingId, pincode);
        }
    }
}
