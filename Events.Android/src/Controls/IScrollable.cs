/*
 * A vertically scrollable view that reports scrolling to callbacks and can hand touch interception
 * to another view group.
 */
using Android.Views;

namespace Events.Android.Controls
{
	internal interface IScrollable
	{
		void SetScrollViewCallbacks(IObservableScrollViewCallbacks listener);
		void ScrollVerticallyTo(int y);
		int GetCurrentScrollY();
		void SetTouchInterceptionViewGroup(ViewGroup viewGroup);
	}
}
