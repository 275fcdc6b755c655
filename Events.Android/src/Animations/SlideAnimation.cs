/*
 * Scrolls a view along one axis frame by frame, blending a negated start offset into an end offset
 * by the interpolated time. The X axis scrolls by the negated position, and the Y axis scrolls by
 * its absolute value.
 */
using System;
using Android.Views;
using Android.Views.Animations;

namespace Events.Android.Animations
{
    public class SlideAnimation : Animation
    {
        public SlideAnimation(View view, float endOffset, int startOffset, AxisType axis = AxisType.X)
        {
            // Stored negated. For example, startOffset 100 becomes -100, so at time 0 the X branch
            // scrolls to 100.
            StartOffset = -startOffset;
            View = view;
            EndOffset = (int)endOffset;
            Axis = axis;
        }

        public enum AxisType
        {
            X,
            Y,
        }

        private View View { get; set; }
        private bool Expanded { get; set; }

        private int EndOffset { get; set; }
        public int StartOffset { get; set; }

        private AxisType Axis { get; set; }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            // Linear blend. For example, with StartOffset -100 and EndOffset 0, time 0.5 gives
            // -50, and time 1 gives 0.
            int framePosition = (int)((1 - interpolatedTime) * StartOffset + EndOffset * interpolatedTime);

            if (Axis == AxisType.X)
            {
                View.ScrollTo(-framePosition, 0);
            }
            else
            {
                // The absolute value keeps vertical scrolling non-negative whatever the signs of
                // the offsets.
                View.ScrollTo(0, Math.Abs(framePosition));
            }
        }
    }
}
