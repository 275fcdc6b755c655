/*
 * Tells whether the app is in the foreground by counting activities between OnStart and OnStop, on
 * top of the MvvmCross lifetime monitor. IsInForeground is true while at least one activity is
 * started.
 */
using MvvmCross.Droid.Views;
using Android.App;

namespace Events.Android.MVX
{
    internal sealed class MvxExtendedAndroidLifetimeMonitor : MvxAndroidLifetimeMonitor, ILifetimeMonitor
    {
        private int _startedActivities;

        public MvxExtendedAndroidLifetimeMonitor() { }

        public override void OnStart(Activity activity)
        {
            base.OnStart(activity);
            _startedActivities = _startedActivities + 1;
        }

        public override void OnStop(Activity activity)
        {
            base.OnStop(activity);
            _startedActivities = _startedActivities - 1;
        }

        bool ILifetimeMonitor.IsInForeground
        {
            get { return _startedActivities > 0; }
        }
    }
}
