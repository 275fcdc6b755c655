/*
 * Starts analytics tracking when a trackable activity resumes and finishes it when the activity
 * pauses. Activities that are not IAnalyticsTrackableView, or that expose no trackable, are
 * skipped through the null-conditional calls.
 */
using System;
using MvvmCross.Platform.Droid.Views;

namespace Events.Android.Views
{
	public class AnalyticsActivityAdapter
		: MvxBaseActivityAdapter
	{
		public AnalyticsActivityAdapter(IMvxEventSourceActivity eventSource)
			: base(eventSource)
		{
		}

		private IAnalyticsTrackableView AnalyticsTrackableView
		{
			get { return Activity as IAnalyticsTrackableView; }
		}

		protected override void EventSourceOnResumeCalled(object sender, EventArgs eventArgs)
		{
			base.EventSourceOnResumeCalled(sender, eventArgs);

			var trackable = AnalyticsTrackableView?.AnalyticsTrackable;
			trackable?.StartTracking();
		}

		protected override void EventSourceOnPauseCalled(object sender, EventArgs eventArgs)
		{
			base.EventSourceOnPauseCalled(sender, eventArgs);

			var trackable = AnalyticsTrackableView?.AnalyticsTrackable;
			trackable?.FinishTracking();
		}
	}
}
