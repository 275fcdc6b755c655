/*
 * String keys for starting the app: notification title, message, target and data; start link
 * fields for component, conference, action, meeting, app id and pin; plus a notification flag and
 * three app start keys that share the "appstart#" prefix.
 */
using System;

namespace Events.Utils
{
    public static class AppStartProtocol
    {
        public static class Notifications
        {
            public const string Title = "notification.title";
            public const string Message = "notification.message";
            public const string Target = "notification.target";
            public const string Data = "notification.data";
        }

        public static class StartLink
        {
            public const string Component = "component";
            public const string ConferenceId = "conferenceId";
            public const string Action = "action";
            public const string MeetingId = "meetingId";
            public const string ApplicationId = "appId";
            public const string Pin = "pin";
        }

        /// <summary>
        /// This value is the same text that the notification keys use before their dot.
        /// </summary>
        public const string FlagNotification = "notification";

        public const string KeyShouldStartFromLogin = "appstart#shouldStartFromLogin";
        public const string KeyAutologin = "appstart#autologin";
        public const string KeyMeetingLink = "appstart#meeting";
    }
}
