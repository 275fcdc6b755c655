/*
 * Reports the list's vertical scroll offset and the touch phases around it to one registered
 * callbacks object. OnInterceptTouchEvent marks a gesture's start on Down, OnScrollChanged reports
 * each offset with the first-scroll and dragging flags and derives a direction, and OnTouchEvent
 * reports Up or Cancel with that direction. While no callbacks are set, nothing is tracked.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
	/// <summary>
	/// A list view that reports its vertical scroll offset and the touches that drive it, like
	/// ObservableScrollView does for a scroll view.
	/// </summary>
	[Register("events.android.controls.ObservableListView")]
	internal class ObservableListView : ListView, IScrollable
	{
		private IObservableScrollViewCallbacks _callbacks;
		private ViewGroup _touchInterceptionViewGroup;
		private ScrollState _scrollState;
		/// <summary>
		/// The offset of the previous scroll step, compared with the new one to pick the direction.
		/// </summary>
		private int _prevScrollY;
		private int _scrollY;
		/// <summary>
		/// True from a Down until the first scroll step after it has been reported.
		/// </summary>
		private bool _firstScroll;
		private bool _dragging;

		public ObservableListView(Context context) : base(context)
		{ }

		public ObservableListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{ }

		public ObservableListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{ }

		protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
		{
			base.OnScrollChanged(l, t, oldl, oldt);

			if (_callbacks == null)
				return;

			// Only updated once callbacks are set, so GetCurrentScrollY stays 0 until then.
			_scrollY = t;
			_callbacks.OnScrollChanged(t, _firstScroll, _dragging);
			_firstScroll = false;

			// A growing offset counts as Up, a shrinking one as Down; an unchanged one keeps the
			// previous direction.
			if (_prevScrollY < t)
				_scrollState = ScrollState.Up;
			else if (t < _prevScrollY)
				_scrollState = ScrollState.Down;
			// Kept even when unchanged so the next step compares against this one.
			_prevScrollY = t;
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
			if (_callbacks != null && ev.ActionMasked == MotionEventActions.Down)
			{
				// A new gesture starts dragging, and its next scroll step counts as the first.
				_firstScroll = _dragging = true;
				_callbacks.OnDownMotionEvent();
			}
			return base.OnInterceptTouchEvent(ev);
		}

		public override bool OnTouchEvent(MotionEvent ev)
		{
			if (_callbacks != null)
			{
				switch (ev.ActionMasked)
				{
					case MotionEventActions.Up:
					case MotionEventActions.Cancel:
						_dragging = false;
						// Passes the direction of the last scroll step; nothing resets it between
						// gestures.
						_callbacks.OnUpOrCancelMotionEvent(_scrollState);
						break;
				}
			}
			return base.OnTouchEvent(ev);
		}

		public void SetScrollViewCallbacks(IObservableScrollViewCallbacks listener)
		{
			_callbacks = listener;
		}

		public void ScrollVerticallyTo(int y)
		{
			ScrollTo(0, y);
		}

		public int GetCurrentScrollY()
		{
			return _scrollY;
		}

		public void SetTouchInterceptionViewGroup(ViewGroup viewGroup)
		{
			_touchInterceptionViewGroup = viewGroup;
		}
	}
}
