/*
 * Makes a horizontally scrolling grid come to rest on whole columns. A touch-down records the
 * nearest column, and a horizontal fling moves one column left or right from there. When scrolling
 * goes idle, the view scrolls to the nearest column. Every target is clamped to the column range
 * and turned into a scroll offset by ColumnOffset. Column widths, scroll position and column count
 * come from the GridLayoutManager set on this view.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;

namespace Events.Android.Controls
{
    [Register("controls.SnappingRecyclerView")]
    public class SnappingRecyclerView : LockedDirectionsRecyclerView
    {
        /// <summary>
        /// Column nearest the scroll offset at the last touch-down; -1 until the first touch.
        /// </summary>
        private int _positionOnTouchDown = -1;
        /// <summary>
        /// Column a fling in progress is heading to; -1 when no fling target is pending.
        /// </summary>
        private int _targetFlingColumn = -1;

        public SnappingRecyclerView(Context context) : this(context, null) {}

        public SnappingRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0) {}

        public SnappingRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            NestedScrollingEnabled = false;
        }

       
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                // Recorded before the base class handles the event, so a fling that follows starts
                // from this column.
                _positionOnTouchDown = NearestColumn();
            }
            return base.DispatchTouchEvent(e);
        }

        protected override bool OnFlingHorizontal(int velocity)
        {
            AdjustPositionXFromFling(velocity);
            return true;
        }

        public override void OnScrollStateChanged(int state)
        {
            base.OnScrollStateChanged(state);
           if (state == ScrollStateIdle)
            {
                SnapToNearestColumnOnScroll();            
                // Cleared so the next fling steps from the touch-down column again.
                _targetFlingColumn = -1;
            }
        }


        private void AdjustPositionXFromFling(int velocityX)
        {
            // While an earlier fling is still settling, steps from its target, so two quick flings
            // advance two columns.
            var start = (_targetFlingColumn > -1) ? _targetFlingColumn : _positionOnTouchDown;
           
            // Positive velocity moves to the next column; zero or negative moves to the previous
            // one.
            var destination = (velocityX > 0) ? start + 1 : start - 1;
            var targetPosition = SafeTargetPosition(destination, ColumnsNumber);
            
            SmoothScrollToColumn(targetPosition);
            _targetFlingColumn = targetPosition;
        }

        public void SnapToNearestColumnOnScroll()
        {            
            var targetPosition = SafeTargetPosition(NearestColumn(), ColumnsNumber);
            SmoothScrollToColumn(targetPosition);
        }

        /// <summary>
        /// The column whose snapped offset (see SmoothScrollToColumn) lies nearest the scroll
        /// offset.
        /// </summary>
        private int NearestColumn()
        {
            var nearest = 0;
            for (var column = 1; column < ColumnsNumber; column++)
            {
                if (Math.Abs(ColumnOffset(column) - GridLayoutManager.ScrollX) < Math.Abs(ColumnOffset(nearest) - GridLayoutManager.ScrollX))
                    nearest = column;
            }
            return nearest;
        }

        /// <summary>
        /// Aligns the first column to the left edge, the last to the right edge, and the others to
        /// the centre. Example: Width 1000, ColumnWidth 400, column 2 gives 800 - 300 = 500, which
        /// puts the column at 300..700 on screen.
        /// </summary>
        private int ColumnOffset(int column)
        {
            if (column == 0)
            {
                return 0;
            }
            if (column == GridLayoutManager.Layout.ColumnsCount - 1)
            {
                return column*GridLayoutManager.ColumnWidth - (Width - GridLayoutManager.ColumnWidth);
            }
            return column*GridLayoutManager.ColumnWidth - (Width - GridLayoutManager.ColumnWidth)/2;
        }

        private void SmoothScrollToColumn(int column)
        {
            // Scrolls by the difference between the target offset and the current ScrollX.
            SmoothScrollBy(ColumnOffset(column) - GridLayoutManager.ScrollX, 0);
        }

        private int ColumnsNumber
        {
            get { return GridLayoutManager.Layout.ColumnsCount; }
        }

        private GridLayoutManager GridLayoutManager
        {
            get { return (GridLayoutManager) GetLayoutManager(); }
        }

        /// <summary>
        /// Clamps the position into the range 0 to count - 1.
        /// </summary>
        private static int SafeTargetPosition(int position, int count)
        {
            if (position < 0) return 0;
            if (position >= count) return count - 1;
            return position;
        }
    }
}
