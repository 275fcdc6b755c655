using System;

namespace Events.PlatformBridge
{
    /// <summary>
    /// Provides time zone information.
    /// </summary>
    public interface ITimeZoneProvider
    {
        /// <summary>
        /// Converts conference ID to corresponding time zone.
        /// </summary>
        /// <param name="conferenceId">Conference identifier.</param>
        TimeZoneInfo GetConferenceTimeZone(int conferenceId);
    }
}
