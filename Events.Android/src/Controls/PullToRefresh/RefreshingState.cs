/*
 * Scrolling state whose two handlers return true and do nothing with the event or the component,
 * so gestures change nothing while it is active.
 */
using Android.Views;
using Events.Android.Controls.PullToRefresh;

namespace Events.Android.Controls.PullToRefresh
{
    public class RefreshingState : IScrollingState
    {
        public bool TouchStopped(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent)
        {
            return true;
        }

        public bool HandleMovement(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent)
        {
            return true;
        }
    }
}
