using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// The pager of a segmented screen; swiping between pages can be turned off per page.
	/// </summary>
	[Register("events.android.controls.SegmentedViewPager")]
	internal class SegmentedViewPager : ViewPager
	{
		public SegmentedViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public bool PagingEnabled { get; set; } = true;

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
			return PagingEnabled && base.OnInterceptTouchEvent(ev);
		}

		public override bool OnTouchEvent(MotionEvent ev)
		{
			return PagingEnabled && base.OnTouchEvent(ev);
		}
	}
}
