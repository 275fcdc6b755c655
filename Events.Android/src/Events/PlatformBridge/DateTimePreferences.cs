/*
 * Maps the device's 12- or 24-hour clock setting to HourFormat values, checking the system setting
 * on each read so a change in device settings is seen.
 */
using MvvmCross.Platform.Droid;
using Events.PlatformBridge;
using Events.IOC;
using Android.Content;
using Android.Text.Format;

namespace Events.PlatformBridge
{
    [Implementation(Scope = Scope.Default)]
    sealed class DateTimePreferences : IDateTimePreferences
    {
        private readonly Context _context;

        public DateTimePreferences(IMvxAndroidGlobals androidGlobals)
        {
            _context = androidGlobals.ApplicationContext;
        }

        HourFormat IDateTimePreferences.HourFormat
        {
            get { return DateFormat.Is24HourFormat(_context) ? HourFormat.HH24 : HourFormat.HH12; }
        }
    }
}
