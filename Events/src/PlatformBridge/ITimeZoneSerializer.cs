using System;

namespace Events.PlatformBridge
{
    /// <summary>
    /// Provides an ability to serialize time zones. 
    /// </summary>
    public interface ITimeZoneSerializer
    {
        /// <summary>
        /// Deserialize the specified data to TimeZoneInfo.
        /// </summary>
        /// <param name="data">Serialized time zone data.</param>
        TimeZoneInfo Deserialize(string data);

        /// <summary>
        /// Serialize the specified timeZone to string.
        /// </summary>
        /// <param name="timeZone">Time zone.</param>
        string Serialize(TimeZoneInfo timeZone);
    }
}
