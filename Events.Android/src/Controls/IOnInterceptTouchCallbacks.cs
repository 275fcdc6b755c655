/*
 * Lets a delegate decide whether a touch event is intercepted.
 */
using Android.Views;

namespace Events.Android.Controls
{
	internal interface IOnInterceptTouchCallbacks
	{
		bool OnInterceptTouchEvent(MotionEvent ev);
	}
}
