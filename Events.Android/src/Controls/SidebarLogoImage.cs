/*
 * An MvvmCross image view that scales its bitmap to the available width, limits the height to a
 * pixel size read from resources, and centres the image horizontally. The view's height is fixed
 * to the scaled image height. SetImageBitmap records the bitmap's size, and OnMeasure uses it to
 * build the image matrix and replace the height spec.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls
{
    [Register("events.android.controls.SidebarLogoImage")]
    internal sealed class SidebarLogoImage
        : MvxImageView
    {
        public SidebarLogoImage(Context context)
            : base(context)
        {
            Initialize(context);
        }

        public SidebarLogoImage(Context context, IAttributeSet attr)
            : base(context, attr)
        {
            Initialize(context);
        }

        private void Initialize(Context context)
        {
            _maxHeightPx = context.Resources.GetDimensionPixelSize(2131230912);
        }

        public override void SetImageBitmap(Bitmap bitmap)
        {
            // A null bitmap records an empty size, which makes OnMeasure fall back to the base
            // measuring.
            _bitmapSize = bitmap != null 
                ? new System.Drawing.Size(bitmap.Width, bitmap.Height) 
                : System.Drawing.Size.Empty;
            base.SetImageBitmap(bitmap);
        }

        private int _maxHeightPx;
        private System.Drawing.Size _bitmapSize = System.Drawing.Size.Empty;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var heightMeasureSpecS = new Misc.Graphics.MeasureSpecStruct(heightMeasureSpec);
            var widthMeasureSpecS = new Misc.Graphics.MeasureSpecStruct(widthMeasureSpec);

            // Scaling happens only when there is a bitmap size and a usable width. An unspecified
            // or zero width leaves both specs unchanged.
            if (!_bitmapSize.IsEmpty 
                && widthMeasureSpecS.Mode != MeasureSpecMode.Unspecified 
                && widthMeasureSpecS.Size > 0)
            {
                var availableWidth = widthMeasureSpecS.Size;
                var desiredHeight = heightMeasureSpecS.Mode == MeasureSpecMode.Unspecified 
                    ? 0 
                    : heightMeasureSpecS.Size;
                var bitmapHeight = _bitmapSize.Height;
                var bitmapWidth = _bitmapSize.Width;

                // Worked case: a width of 400, a 200x100 bitmap and a cap of 150. Scale 2 gives a
                // height of 200, which is above 150, so the scale becomes 1.5.
                var scale = (float) availableWidth / bitmapWidth;
                if (bitmapHeight * scale > _maxHeightPx)
                {
                    scale = (float) _maxHeightPx / bitmapHeight;
                }

                // Continuing the case: the height is 150 and yOfsPx is 0, because only the
                // truncated fraction is halved. xOfsPx is (400 - 300) / 2 = 50.
                desiredHeight = (int) (bitmapHeight * scale);
                var yOfsPx = (desiredHeight - bitmapHeight * scale) / 2;
                var xOfsPx = (availableWidth - bitmapWidth * scale) / 2;

                using (var m = new Matrix())
                {
                    m.SetScale(scale, scale);
                    m.PostTranslate(xOfsPx, yOfsPx);
                    ImageMatrix = m;
                }

                // The height is forced to exactly the scaled image height, whatever the parent
                // offered.
                heightMeasureSpecS = new Misc.Graphics.MeasureSpecStruct(MeasureSpecMode.Exactly, desiredHeight);
            }

            base.OnMeasure((int) widthMeasureSpecS, (int) heightMeasureSpecS);
        }
    }
}
