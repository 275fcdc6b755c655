/*
 * Callbacks for scroll position changes, for touch down, and for touch up or cancel along with a
 * scroll direction.
 */
using Events.Android.Utils;

namespace Events.Android.Controls
{
	internal interface IObservableScrollViewCallbacks
	{
		void OnScrollChanged(int scrollY, bool firstScroll, bool dragging);

		void OnDownMotionEvent();
		
		void OnUpOrCancelMotionEvent(ScrollState scrollState);
	}
}
