using System;
using Events.Conference;
using Events.PlatformBridge;
using MvvmCross.Platform;

namespace Events.Utils
{
    /// <summary>
    /// Converts UTC times to the time zone of a conference.
    /// </summary>
    public static class TimeZoneUtils
    {
        /// <summary>
        /// Uses the conference that is open now.
        /// </summary>
        public static DateTime ToConferenceTimeZone(this DateTime utcTime)
        {
            return ToConferenceTimeZone(utcTime, Mvx.Resolve<IConferenceManager>().CurrentConference);
        }

        public static DateTime ToConferenceTimeZone(this DateTime utcTime, IConference conference)
        {
            var timeZone = Mvx.Resolve<ITimeZoneProvider>().GetConferenceTimeZone(conference.Id);
            return ConvertToTimeZone(utcTime, timeZone);
        }

        /// <summary>
        /// The time is taken as UTC whatever its Kind says.
        /// </summary>
        public static DateTime ConvertToTimeZone(this DateTime utcTime, TimeZoneInfo timeZone)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), timeZone);
        }
    }
}
