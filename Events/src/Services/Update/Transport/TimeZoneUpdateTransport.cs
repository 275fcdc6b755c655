using System;

namespace Events.Services.Update.Transport
{
    /// <summary>
    /// Transport class for TimeZone object, since TimeZone is nonserializable.
    /// </summary>
    public sealed class TimeZoneUpdateTransport
    {
        /// <summary>
        /// Wraps the zone so it can be passed where a serializable object is needed.
        /// </summary>
        public TimeZoneUpdateTransport(TimeZoneInfo source)
        {
            TimeZone = source;
        }

        public TimeZoneInfo TimeZone { get; private set; }

    }
}
