/*
 * Lays out its visible children either stacked in a column or side by side in a row, depending on
 * whether the stacked column fits the available height. OnMeasure tries the vertical arrangement
 * first. If it is too tall, it measures every visible child again as a square of the standard
 * height and sums their widths instead. The choice is stored in _layoutVertically, which OnLayout
 * reads to pick OnLayoutVertically or OnLayoutHorizontally. Gone children are skipped in both
 * measuring and placing.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
    [Register("controls.ReportSpeakersLayout")]
    public sealed class ReportSpeakersLayout : FrameLayout
    {
        /// <summary>
        /// Sizes used when a measure spec is Unspecified.
        /// </summary>
        private const int DefaultWidth = 320;
        private const int DefaultHeight = 200;

        private bool _layoutVertically;
        /// <summary>
        /// Height every child is measured at; in horizontal mode it is also each child's width.
        /// Read once from a dimension resource in the constructor.
        /// </summary>
        private readonly int _childMinHeight;

        public ReportSpeakersLayout(Context context) : this(context, null) {}

        public ReportSpeakersLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0) {}

        public ReportSpeakersLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            _childMinHeight = (int)Resources.GetDimension(Resource.Dimension.mm_standard_height_primary);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var widthMode = MeasureSpec.GetMode(widthMeasureSpec);
            var heightMode = MeasureSpec.GetMode(heightMeasureSpec);


            var width = 0;
            var height = 0;
            // AtMost and Exactly both supply a usable size; Unspecified falls back to the
            // defaults.
            if (widthMode == MeasureSpecMode.AtMost || widthMode == MeasureSpecMode.Exactly)
            {
                width = MeasureSpec.GetSize(widthMeasureSpec);
            }
            else
            {
                width = DefaultWidth;
            }
            if (heightMode == MeasureSpecMode.AtMost || heightMode == MeasureSpecMode.Exactly)
            {
                height = MeasureSpec.GetSize(heightMeasureSpec);
            }
            else
            {
                height = DefaultHeight;
            }

            int count = ChildCount;
            int maxWith = 0;
            int maxHeight = 0;

            for (int i = 0; i < count; i++)
            {
                var v = GetChildAt(i);
                if (v.Visibility == ViewStates.Gone) continue;
                var childParams = (LayoutParams)v.LayoutParameters;

                // Vertical attempt: each child may be at most as wide as this view and is exactly
                // the standard height.
                var childWidthMeasureSpec = MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.AtMost);
                var childHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(_childMinHeight, MeasureSpecMode.Exactly);
                v.Measure(childWidthMeasureSpec, childHeightMeasureSpec);

                // Padding is added once, with the first visible child. With no visible children
                // the total stays 0, which always fits, so the vertical branch is taken.
                if (maxHeight == 0)
                {
                    maxHeight = PaddingTop + PaddingBottom;
                }

                maxWith = Math.Max(maxWith,
                    v.MeasuredWidth + PaddingLeft + PaddingRight +
                    childParams.LeftMargin + childParams.RightMargin);

                maxHeight += v.MeasuredHeight + childParams.TopMargin + childParams.BottomMargin;
            }

            // Example: a standard height of 48 and three children with no margins or padding need
            // 144 when stacked. A height of 200 keeps the column, while a height of 100 switches
            // to a row 144 wide and 48 tall.
            if (maxHeight <= height)
            {
                _layoutVertically = true;
                // Exactly keeps the spec size; AtMost and Unspecified report the content size.
                SetMeasuredDimension(
                    widthMode == MeasureSpecMode.Exactly ? width : maxWith,
                    heightMode == MeasureSpecMode.Exactly ? height : maxHeight);
            }
            else
            {
                maxWith = 0;
                maxHeight = 0;
                _layoutVertically = false;
                for (int i = 0; i < count; i++)
                {
                    View v = GetChildAt(i);
                    if (v.Visibility == ViewStates.Gone) continue;
                    var childParams = (LayoutParams)v.LayoutParameters;

                    // In the row, each child is measured as a square of the standard height.
                    int childWidthMeasureSpec = MeasureSpec.MakeMeasureSpec(_childMinHeight, MeasureSpecMode.Exactly);
                    int childHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(_childMinHeight, MeasureSpecMode.Exactly);
                    v.Measure(childWidthMeasureSpec, childHeightMeasureSpec);

                    if (maxWith == 0)
                    {
                        maxWith = PaddingLeft + PaddingRight;
                    }

                    maxWith += v.MeasuredWidth + childParams.LeftMargin + childParams.RightMargin;
                    maxHeight = Math.Max(maxHeight,
                        v.MeasuredHeight + PaddingTop + PaddingBottom +
                        childParams.TopMargin + childParams.BottomMargin);
                }

                SetMeasuredDimension(
                    widthMode == MeasureSpecMode.Exactly ? width : maxWith,
                    heightMode == MeasureSpecMode.Exactly ? height : maxHeight);
            }
        }

        /// <summary>
        /// Relies on _layoutVertically from the last OnMeasure, since Android measures a view
        /// before laying it out. Child positions are relative to this view, so l, t, r and b are
        /// not needed.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (_layoutVertically)
            {
                OnLayoutVertically(changed, l, t, r, b);
            }
            else
            {
                OnLayoutHorizontally(changed, l, t, r, b);
            }
        }

        private void OnLayoutVertically(bool changed, int l, int t, int r, int b)
        {
            int count = ChildCount;

            int parentLeft = PaddingLeft;
            int parentTop = PaddingTop;

            for (int i = 0; i < count; i++)
            {
                View child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;

                LayoutParams lp = (LayoutParams)child.LayoutParameters;

                int childLeft = parentLeft + lp.LeftMargin;
                int childRight = childLeft + child.MeasuredWidth;

                int childTop = parentTop + lp.TopMargin;
                int childBottom = childTop + child.MeasuredHeight;
                child.Layout(childLeft, childTop, childRight, childBottom);

                // The next child starts below this one and its margins.
                parentTop += child.MeasuredHeight + lp.TopMargin + lp.BottomMargin;
            }
        }

        private void OnLayoutHorizontally(bool changed, int l, int t, int r, int b)
        {
            int count = ChildCount;

            int parentLeft = PaddingLeft;
            int parentTop = PaddingTop;

            for (int i = 0; i < count; i++)
            {
                View child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;

                LayoutParams lp = (LayoutParams)child.LayoutParameters;

                int childLeft = parentLeft + lp.LeftMargin;
                int childRight = childLeft + child.MeasuredWidth;

                int childTop = parentTop + lp.TopMargin;
                int childBottom = childTop + child.MeasuredHeight;
                child.Layout(childLeft, childTop, childRight, childBottom);

                // The next child starts to the right of this one and its margins.
                parentLeft += child.MeasuredWidth + lp.LeftMargin + lp.RightMargin;
            }

        }
    }
}
