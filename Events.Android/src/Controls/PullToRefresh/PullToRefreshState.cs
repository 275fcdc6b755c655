/*
 * Scrolling state that never handles a touch release; on movement it asks the component to update
 * its event states and then enter pulling-down or pulling-up mode.
 */
using Events.Android.Controls.PullToRefresh;
using Android.Views;

namespace Events.Android.Controls.PullToRefresh
{
    public class PullToRefreshState : IScrollingState
    {
        public bool TouchStopped(MotionEvent motionEvent, PullToRefreshComponent onTouchListener)
        {
            return false;
        }

        public bool HandleMovement(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent)
        {
            pullToRefreshComponent.UpdateEventStates(motionEvent);
            // Down is checked before up, so if both hold, only pulling down is set.
            if (pullToRefreshComponent.IsPullingDownToRefresh())
            {
                pullToRefreshComponent.SetPullingDown(motionEvent);
                return true;
            }
            if (pullToRefreshComponent.IsPullingUpToRefresh())
            {
                pullToRefreshComponent.SetPullingUp(motionEvent);
                return true;
            }
            // Neither pull applies, so the movement is reported as not handled.
            return false;
        }
    }
}
