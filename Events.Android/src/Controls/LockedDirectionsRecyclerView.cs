using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;

namespace Events.Android.Controls
{
	/// <summary>
	/// A recycler view that scrolls one way per gesture: the first clear movement of a touch locks
	/// the gesture to horizontal or vertical, and a fling only goes along the locked direction.
	/// </summary>
	[Register("controls.LockedDirectionsRecyclerView")]
	public class LockedDirectionsRecyclerView : RecyclerView
	{
		private enum Direction
		{
			None,
			Horizontal,
			Vertical
		}

		private Direction _lockedDirection = Direction.None;
		private float _downX;
		private float _downY;
		private readonly int _touchSlop;

		public LockedDirectionsRecyclerView(Context context) : this(context, null) {}

		public LockedDirectionsRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0) {}

		public LockedDirectionsRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			_touchSlop = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 8f, context.Resources.DisplayMetrics);
		}

		public override bool DispatchTouchEvent(MotionEvent e)
		{
			switch (e.Action)
			{
				case MotionEventActions.Down:
					_lockedDirection = Direction.None;
					_downX = e.GetX();
					_downY = e.GetY();
					break;
				case MotionEventActions.Move:
					if (_lockedDirection == Direction.None)
					{
						var dx = Math.Abs(e.GetX() - _downX);
						var dy = Math.Abs(e.GetY() - _downY);
						if (Math.Max(dx, dy) > _touchSlop)
							_lockedDirection = dx > dy ? Direction.Horizontal : Direction.Vertical;
					}
					break;
			}
			return base.DispatchTouchEvent(e);
		}

		public override void ScrollBy(int x, int y)
		{
			switch (_lockedDirection)
			{
				case Direction.Horizontal:
					base.ScrollBy(x, 0);
					break;
				case Direction.Vertical:
					base.ScrollBy(0, y);
					break;
				default:
					base.ScrollBy(x, y);
					break;
			}
		}

		public override bool Fling(int velocityX, int velocityY)
		{
			var horizontal = _lockedDirection == Direction.Horizontal
				|| (_lockedDirection == Direction.None && Math.Abs(velocityX) > Math.Abs(velocityY));
			return horizontal ? OnFlingHorizontal(velocityX) : base.Fling(0, velocityY);
		}

		/// <summary>
		/// A horizontal fling; subclasses may take it over and return true.
		/// </summary>
		protected virtual bool OnFlingHorizontal(int velocity)
		{
			return base.Fling(velocity, 0);
		}
	}
}
