/*
 * Binds an integer to an ImageView's maximum width or height; the constructor fixes which of the
 * two dimensions is set.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Events.Android.Bindings
{
    internal sealed class ImageViewMaxSizeBinding : MvxAndroidTargetBinding
    {
        public enum Size
        {
            Width,
            Height
        }

        /// <summary>
        /// Chosen once at construction; each bound value is applied only to this dimension.
        /// </summary>
        private readonly Size _size;

        public ImageViewMaxSizeBinding(ImageView view, Size size) : base(view)
        {
            _size = size;
        }

        public override Type TargetType
        {
            get
            {
                return typeof(int);
            }
        }

        protected override void SetValueImpl(object t, object v)
        {
            ImageView imageView = (ImageView)t;
            // The value is unboxed, so it must arrive as a boxed int; a null or differently typed
            // value throws.
            int size = (int)v;

            if (_size == Size.Height)
            {
                // A maximum size set this way takes effect only when the ImageView is allowed to
                // adjust its bounds.
                imageView.SetMaxHeight(size);
            }
            else if (_size == Size.Width)
            {
                imageView.SetMaxWidth(size);
            }
        }
    }
}
