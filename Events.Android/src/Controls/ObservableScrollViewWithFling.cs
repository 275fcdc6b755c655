/*
 * A scroll view that reports when a fling starts and when the scrolling comes to rest. Fling sets
 * the flag and queues a check that samples ScrollY every 50 ms on the view's message queue. When
 * two samples match, the flag clears and FlingChanged fires with Stopped true.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Events.Android.Controls
{
	[Register("events.android.ObservableScrollViewWithFling")]
	sealed class ObservableScrollViewWithFling : ObservableScrollView
	{
		const int DelayMillis = 50;

		/// <summary>
		/// Last sampled ScrollY, compared with the next sample to tell whether motion has stopped.
		/// </summary>
		int _previousPosition;
		bool _isFling;

		public ObservableScrollViewWithFling(Context context) : base(context)
		{
		}

		public ObservableScrollViewWithFling(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ObservableScrollViewWithFling(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		public sealed class FlingChangedEventArgs : EventArgs
		{
			bool _flingNow;

			internal FlingChangedEventArgs(bool flingNow)
			{
				_flingNow = flingNow;
			}

			public bool Started { get { return _flingNow; } }

			public bool Stopped { get { return !_flingNow; } }
		}

		public event EventHandler<FlingChangedEventArgs> FlingChanged;

		public bool IsFling
		{
			get
			{
				return _isFling;
			}
			set
			{
				// FlingChanged fires only on a real change, so calling Fling again mid-fling
				// raises no second Started.
				if (_isFling != value)
				{
					_isFling = value;
					if (FlingChanged != null) FlingChanged(this, new FlingChangedEventArgs(_isFling));
				}
			}
		}

		void CheckScroll()
		{
			var newPosition = ScrollY;
			// Samples 120 then 120 end the fling. Samples 120 then 180 store 180 and check again
			// 50 ms later.
			if (_previousPosition - newPosition == 0)
			{
				IsFling = false;
				RemoveCallbacks(CheckScroll);
			}
			else
			{
				_previousPosition = newPosition;
				PostDelayed(CheckScroll, DelayMillis);
			}
		}

		public override void Fling(int velocityY)
		{
			base.Fling(velocityY);
			IsFling = true;
			// The first sample runs from the message queue after this call returns, not inline.
			Post(CheckScroll);
		}
	}
}
