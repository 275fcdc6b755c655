/*
 * Extends ScrollView so that it reports its vertical scroll offset, whether a scroll is the first
 * of a touch, whether a finger is down, and the last scroll direction to a callbacks object. It
 * can also pass a downward drag at the top to a parent view group. A Down seen in
 * OnInterceptTouchEvent sets the first-scroll and dragging flags, OnScrollChanged reports and
 * clears them and records the direction, and Up or Cancel in OnTouchEvent clears dragging and
 * reports that direction. All of this tracking runs only after SetScrollViewCallbacks has been
 * given a listener.
 */
using System;

using Android.Util;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Events.Android.Utils;
using Java.Interop;

namespace Events.Android.Controls
{
	[Register ("events.android.ObservableScrollView")]
	internal class ObservableScrollView : ScrollView, IScrollable
	{
		private int mPrevScrollY;
		private int mScrollY;
		private IObservableScrollViewCallbacks mCallbacks;
		private IOnInterceptTouchCallbacks mInterceptTouchCallbacks;
		private ScrollState mScrollState;
		private bool mFirstScroll;
		private bool mDragging;
		private bool mIntercepted;
		private MotionEvent mPrevMoveEvent;
		private ViewGroup mTouchInterceptionViewGroup;

		public ObservableScrollView(Context context) : base(context)
		{}

		public ObservableScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
		{ }

		public ObservableScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{ }

		/// <summary>
		/// The state must be the SavedState built by OnSaveInstanceState, because it is cast
		/// without a check.
		/// </summary>
		protected override void OnRestoreInstanceState(IParcelable state)
		{
		    var ss = (SavedState) state;
		    mPrevScrollY = ss.prevScrollY;
		    mScrollY = ss.scrollY;
		    base.OnRestoreInstanceState(ss.SuperState);
		}

		protected override IParcelable OnSaveInstanceState()
		{
		    IParcelable superState = base.OnSaveInstanceState();
		    var ss = new SavedState(superState);
		    ss.prevScrollY = mPrevScrollY;
		    ss.scrollY = mScrollY;
		    return ss;
		}

		protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
		{
		    base.OnScrollChanged(l, t, oldl, oldt);

		    if (mCallbacks != null) 
            {
		        mScrollY = t;
		        mCallbacks.OnScrollChanged(t, mFirstScroll, mDragging);

		        if (mFirstScroll) 
                {
		            mFirstScroll = false;
		        }

		        // A growing offset counts as Up and a shrinking one as Down: from 100 to 140 gives
		        // Up. An equal offset keeps the previous direction.
		        if (mPrevScrollY < t) 
                {
		            mScrollState = ScrollState.Up;
		        } 
                else if (t < mPrevScrollY) 
                {
		            mScrollState = ScrollState.Down;
		        }

		        mPrevScrollY = t;
		    }
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
			if (mCallbacks != null)
			{
				switch (ev.ActionMasked)
				{
					case MotionEventActions.Down:
						// Both flags are set at the start of each gesture, so the next
						// OnScrollChanged reports it as a first scroll made while dragging.
						mFirstScroll = mDragging = true;
						mCallbacks.OnDownMotionEvent();
						break;
				}
			}

			// With an intercept listener, the touch is taken if either that listener or the base
			// ScrollView asks for it.
			return mInterceptTouchCallbacks != null ? mInterceptTouchCallbacks.OnInterceptTouchEvent(ev) || base.OnInterceptTouchEvent(ev) : base.OnInterceptTouchEvent(ev);
		}

		public override bool OnTouchEvent(MotionEvent ev)
		{
			if (mCallbacks != null)
			{
				switch (ev.ActionMasked)
				{
					case MotionEventActions.Up:
					case MotionEventActions.Cancel:
						mIntercepted = false;
						mDragging = false;
						mCallbacks.OnUpOrCancelMotionEvent(mScrollState);
						break;
					case MotionEventActions.Move:
						if (mPrevMoveEvent == null)
						{
							// On the first Move there is no earlier event, so diffY comes out as
							// 0.
							mPrevMoveEvent = ev;
						}

						// diffY is positive when the finger moves down: from y 300 to 312 gives
						// 12.
						var diffY = ev.GetY() - mPrevMoveEvent.GetY();
						mPrevMoveEvent = MotionEvent.ObtainNoHistory(ev);

						// This is true when the content is at or near the top and the finger pulls
						// down: an offset of 0 and a diffY of 12 gives -12.
						if (GetCurrentScrollY() - diffY <= 0)
						{
							if (mIntercepted)
							{
								// Once the parent has taken the gesture, further moves are not
								// handled here.
								return false;
							}

							// The parent defaults to the direct parent unless
							// SetTouchInterceptionViewGroup supplied another group.
							var parent = mTouchInterceptionViewGroup == null ? (ViewGroup)Parent : mTouchInterceptionViewGroup;

							float offsetX = 0, offsetY = 0;
							// Adds the Left/Top minus the scroll offset of each view up to the
							// parent, which turns the event into the parent's coordinates.
							for (View v = this; v != null && v != parent; v = (View)v.Parent)
							{
								offsetX += v.Left - v.ScrollX;
								offsetY += v.Top - v.ScrollY;
							}

							var e = MotionEvent.ObtainNoHistory(ev);
							e.OffsetLocation(offsetX, offsetY);
							if (parent.OnInterceptTouchEvent(e))
							{
								mIntercepted = true;

								// The copied event is sent to the parent as a Down so that it
								// begins a fresh gesture. It is posted so it runs after this event
								// has returned.
								e.Action = MotionEventActions.Down;
								Post(() =>
								{
									parent.DispatchTouchEvent(e);
								});
								return false;
							}

							return base.OnTouchEvent(ev);
						}
						break;
				}
			}

			return base.OnTouchEvent(ev);
		}

		public void SetScrollViewCallbacks(IObservableScrollViewCallbacks listener)
		{
			mCallbacks = listener;
		}

		public void SetTouchInterceptionViewGroup(ViewGroup viewGroup)
		{
			mTouchInterceptionViewGroup = viewGroup;
		}

		public IOnInterceptTouchCallbacks GetInterceptTouchCallbacks()
		{
			return mInterceptTouchCallbacks;
		}

		public void SetInterceptTouchCallbacks(IOnInterceptTouchCallbacks listener)
		{
			mInterceptTouchCallbacks = listener;
		}

		public void ScrollVerticallyTo(int y)
		{
			ScrollTo(0, y);
		}

		public int GetCurrentScrollY()
		{
			return mScrollY;
		}

		public int SetCurrentScrollY()
		{
			return mScrollY;
		}

		public ScrollState GetLastScrollState()
		{
			return mScrollState;
		}

		private class SavedState : BaseSavedState
		{
			public int prevScrollY;
			public int scrollY;

			public SavedState(IParcelable superState) : base(superState)
			{}

			/// <summary>
			/// Reads the fields in the same order WriteToParcel writes them, after the base state,
			/// and the two orders must match.
			/// </summary>
			private SavedState(Parcel @in) : base(@in)
			{
				prevScrollY = @in.ReadInt();
				scrollY = @in.ReadInt();
			}

			public override void WriteToParcel(Parcel @out, [GeneratedEnum] ParcelableWriteFlags flags)
			{
			    base.WriteToParcel(@out, flags);
			    @out.WriteInt(prevScrollY);
			    @out.WriteInt(scrollY);
			}

			/// <summary>
			/// Exposed to Java as the CREATOR field, through which Android rebuilds a SavedState
			/// from a Parcel using the private Parcel constructor.
			/// </summary>
			[ExportField("CREATOR")]
			public static GenericParcelableCreator<SavedState> GetCreator()
			{
				return _creator;
			}

			private static readonly GenericParcelableCreator<SavedState> _creator = new GenericParcelableCreator<SavedState>((p) => new SavedState(p));
		}
	}
}
