/*
 * One state of pull-to-refresh touch handling; it is given touch-up and move events together with
 * the component and returns a bool for each.
 */
using Android.Views;

namespace Events.Android.Controls.PullToRefresh
{
	public interface IScrollingState
	{
		bool TouchStopped(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent);
		bool HandleMovement(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent);
	}
}
