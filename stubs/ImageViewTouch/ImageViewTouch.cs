// Stand-in for ImageViewTouch (it.sephiroth.android.library.imagezoom): an ImageView that keeps its bitmap, display type,
// base matrix and zoom limits (the zooming itself is drawing, a no-op here).

using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace IT.Sephiroth.Android.Library.Imagezoom
{
    [Register("it/sephiroth/android/library/imagezoom/ImageViewTouchBase", DoNotGenerateAcw = true)]
    public abstract class ImageViewTouchBase : ImageView
    {
        /// <summary>
        /// How a new image is fitted: FitToScreen scales it to the view, None keeps its own size.
        /// </summary>
        public enum DisplayType
        {
            None,
            FitToScreen
        }

        DisplayType _displayType = DisplayType.FitToScreen;
        Matrix _baseMatrix;
        float _minZoom = -1f, _maxZoom = -1f;

        protected ImageViewTouchBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ImageViewTouchBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual void SetDisplayType(DisplayType type)
        {
            _displayType = type;
        }

        /// <summary>
        /// Shows the bitmap with the given base matrix and zoom limits (-1 lets the view choose them).
        /// </summary>
        public virtual void SetImageBitmap(Bitmap bitmap, Matrix matrix, float minZoom, float maxZoom)
        {
            SetImageBitmap(bitmap);
            _baseMatrix = matrix;
            _minZoom = minZoom;
            _maxZoom = maxZoom;
        }
    }

    [Register("it/sephiroth/android/library/imagezoom/ImageViewTouch", DoNotGenerateAcw = true)]
    public class ImageViewTouch : ImageViewTouchBase
    {
        public ImageViewTouch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ImageViewTouch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
