/*
 * Handles a pull-down gesture on a PullToRefreshComponent, keeping the Y where the gesture began.
 * Each move updates the event states, pulls the list down relative to that start, and marks the
 * upper area ready to release once the list top passes MinPullElementHeight. When the touch stops,
 * that same test decides between starting the upper refresh and finishing it.
 */
using Android.Views;

namespace Events.Android.Controls.PullToRefresh
{
    public class PullingDownState : IScrollingState
    {
        private readonly float _firstY;

        public PullingDownState(MotionEvent motionEvent)
        {
            _firstY = motionEvent.GetY();
        }

        public bool TouchStopped(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent)
        {
            if (pullToRefreshComponent.GetListTop() > PullToRefreshComponent.MinPullElementHeight)
            {
                pullToRefreshComponent.BeginPullDownRefresh();
            }
            else
            {
                pullToRefreshComponent.RefreshFinished(pullToRefreshComponent.GetOnUpperRefreshAction());
            }

            // Both outcomes report the event as handled.
            return true;
        }

        public bool HandleMovement(MotionEvent motionEvent, PullToRefreshComponent pullToRefreshComponent)
        {
            pullToRefreshComponent.UpdateEventStates(motionEvent);
            pullToRefreshComponent.PullDown(motionEvent, _firstY);
            pullToRefreshComponent.ReadyToReleaseUpper(pullToRefreshComponent.GetListTop() > PullToRefreshComponent.MinPullElementHeight);
            return true;
        }
    }
}
