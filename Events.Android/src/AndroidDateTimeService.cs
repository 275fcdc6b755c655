/*
 * Builds UTC time from Java's epoch milliseconds, and local time by adding a time-zone offset. The
 * offset is captured at construction and refreshed only by Reset.
 */
using System;
using Android.App;
using Android.Content;
using Events.Services;
using Events.Android;
using Events.IOC;

namespace Events.Android
{
    [Implementation(Lazy = true, Scope = Scope.Singleton)]
    public class AndroidDateTimeService : IDateTimeService
    {
        public AndroidDateTimeService()
        {
            // Now uses this cached offset, so a daylight-saving change or a time-zone change is
            // not seen until Reset is called.
            _timeZoneOffset = TimeZoneOffset;
        }

        private long NowMillis
        {
            get
            {
                using (var date = new Java.Util.Date())
                {
                    return date.Time;
                }
            }
        }

        public DateTime UtcNow
        {
            get
            {
                // Java's Date.Time counts milliseconds since the Unix epoch. For example, 1500
                // maps to one and a half seconds after that epoch, in UTC.
                return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                    .AddMilliseconds(NowMillis);
            }
        }

        public DateTime Now
        {
            get
            {
                return DateTime.SpecifyKind(UtcNow.Add(_timeZoneOffset), DateTimeKind.Local);
            }
        }

        private System.TimeSpan _timeZoneOffset;

        public System.TimeSpan TimeZoneOffset
        {
            get
            {
                Java.Util.TimeZone timeZoneParams = Java.Util.TimeZone.Default;
                // GetOffset for a given instant includes any daylight-saving shift in force at
                // that moment. Unlike the cached field, this property computes a fresh value on
                // every read.
                var tsOffset = timeZoneParams.GetOffset(NowMillis);
                var timeSpanOffset = TimeSpan.FromMilliseconds(tsOffset);

                return timeSpanOffset;

            }
        }

        public void Reset()
        {
            _timeZoneOffset = TimeZoneOffset;
        }
    }
}
