using System;

namespace Events.Utils
{
    /// <summary>
    /// Unix time: the start of its epoch, and a date as seconds since then.
    /// </summary>
    public static class DateTimeExt
    {
        public static readonly DateTime UnixEpochUtc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Whole seconds since the epoch; a date that is not UTC is taken as local time.
        /// </summary>
        public static long ToUnixTimestampSeconds(this DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - UnixEpochUtc).TotalSeconds;
        }
    }
}
