using System;
using Android.Support.V4.View;
using Android.Views;
using Java.Lang;

namespace Events.Android.Controls.Anumations
{

    public sealed class ZoomOutPageTransformer : Java.Lang.Object, ViewPager.IPageTransformer
    {
        private const float MinScale = 0.95f;
        private const float MinAlpha = 0.85f;

        public void TransformPage(View view, float position)
        {
            var pageWidth = view.Width;
            var pageHeight = view.Height;

            if (position < -1) { // [-Infinity,-1)
                // This page is way off-screen to the left.
                view.Alpha = 0;

            }
            else if (position <= 1)
            { // [-1,1]
                // Modify the default slide transition to shrink the page as well
                var scaleFactor = System.Math.Max(MinScale, (1 - System.Math.Abs(position)));
                // Example: a 1000 px high page at scale 0.95 gives a margin of 1000 * 0.05 / 2 =
                // 25 px.
                var vertMargin = pageHeight * (1 - scaleFactor) / 2;
                var horzMargin = pageWidth * (1 - scaleFactor) / 2;
                // Pages left of centre shift right and pages to the right shift left, pulling
                // shrunken pages toward the centre.
                if (position < 0)
                {
                    view.TranslationX = horzMargin - vertMargin / 2;
                }
                else
                {
                    view.TranslationX = -horzMargin + vertMargin / 2;
                }

                // Scale the page down (between MinScale and 1)
                view.ScaleX = scaleFactor;
                view.ScaleY = scaleFactor;

                // Fade the page relative to its size.
                view.Alpha = (MinAlpha + (((scaleFactor - MinScale) / (1 - MinScale)) * (1 - MinAlpha)));

            }
            else
            { // (1,+Infinity]
                // This page is way off-screen to the right.
                view.Alpha = 0f;
            }
        }
    }
}
