/*
 * A view that exposes the object used for its analytics tracking.
 */
using Events.ViewModels;

namespace Events.Android.Views
{
	public interface IAnalyticsTrackableView {
		IAnalyticsTrackable AnalyticsTrackable { get; }
	}
}
