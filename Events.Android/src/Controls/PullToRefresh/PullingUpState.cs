/*
 * Handles a pull-up gesture on a PullToRefreshComponent, keeping the Y where the gesture began.
 * Each move updates the event states, pulls up relative to that start, and marks the lower area
 * ready to release once the bottom view is taller than MinPullElementHeight. When the touch stops,
 * that same test decides between starting the lower refresh and finishing it.
 */
using Android.Views;

namespace Events.Android.Controls.PullToRefresh
{
    public class PullingUpState : IScrollingState
    {
        private readonly float _firstY;

        public PullingUpState(MotionEvent motionEvent)
        {
            _firstY = motionEvent.GetY();
        }

        public bool TouchStopped(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent)
        {
            if (pullToRefreshComponent.GetBottomViewHeight() > PullToRefreshComponent.MinPullElementHeight)
            {
                pullToRefreshComponent.BeginPullUpRefresh();
            }
            else 
            {
                pullToRefreshComponent.RefreshFinished(pullToRefreshComponent.GetOnLowerRefreshAction()); 
            }

            // Both outcomes report the event as handled.
            return true;
        }

        public bool HandleMovement(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent)
        {
            pullToRefreshComponent.UpdateEventStates(motionEvent);
            pullToRefreshComponent.PullUp(motionEvent, _firstY);
            pullToRefreshComponent.ReadyToReleaseLower(pullToRefreshComponent.GetBottomViewHeight() > PullToRefreshComponent.MinPullElementHeight);
            return true;
        }
    }
}
