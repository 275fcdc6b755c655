using Events.Analytics;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.ViewModels
{
    /// <summary>
    /// A screen whose time on screen is reported to analytics: the view calls StartTracking when it
    /// comes to the front and FinishTracking when it leaves.
    /// </summary>
    public abstract class BaseTrackableViewModel : MvxViewModel, IAnalyticsTrackable
    {
        /// <summary>
        /// The screen name reported to analytics.
        /// </summary>
        protected abstract string TrackingScreen { get; }

        public string Name
        {
            get { return TrackingScreen; }
        }

        public void StartTracking()
        {
            Mvx.Resolve<IAnalyticsService>().TrackScreenBecomeActive(TrackingScreen);
        }

        public void FinishTracking()
        {
            Mvx.Resolve<IAnalyticsService>().TrackScreenBecomeInactive(TrackingScreen);
        }
    }
}
