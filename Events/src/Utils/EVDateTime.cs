/*
 * Gives static access to the current time through an IDateTimeService taken from the Mvx container
 * when one is registered. Otherwise it uses a private fallback that reads the system clock and the
 * local time zone. The constructor is protected, so instances can only be created through
 * subclasses.
 */
using System;
using MvvmCross.Platform;
using Events.Services;

namespace Events.Utils
{
    public class EVDateTime
    {
        protected EVDateTime()
        {

        }

        private static readonly IDateTimeService _dummyDateTimeService = new DummyDateTimeService();
        private static IDateTimeService _dateTimeService = null;

        private class DummyDateTimeService : IDateTimeService
        {
            void IDateTimeService.Reset()
            {
            }

            DateTime IDateTimeService.UtcNow
            {
                get { return DateTime.UtcNow; }
            }

            DateTime IDateTimeService.Now
            {
                get { return DateTime.Now; }
            }

            public TimeSpan TimeZoneOffset
            {
                get
                {
                    // Takes the local zone's offset at the current instant, so it includes
                    // daylight saving when that is in effect.
                    return TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
                }
            }
        }

        private static IDateTimeService DateTimeService
        {
            get
            {
                if (_dateTimeService == null)
                {
                    // When nothing is registered, TryResolve leaves the field null and the
                    // fallback is used. The lookup is then retried on the next read, and once a
                    // service is found it is cached.
                    Mvx.TryResolve(out _dateTimeService);
                }
                return _dateTimeService ?? _dummyDateTimeService;
            }
        }

        public static DateTime UtcNow
        {
            get
            {
                return DateTimeService.UtcNow;
            }
        }

        public static DateTime Now
        {
            get
            {
                return DateTimeService.Now;
            }
        }

        public static TimeSpan TimeZoneOffset
        {
            get
            {
                return DateTimeService.TimeZoneOffset;
            }
        }


    }
}
