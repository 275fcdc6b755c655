/*
 * Binds a color to a ProgressBar's indeterminate drawable, tinting the spinner.
 */
using Android.Graphics;
using Android.Widget;

namespace Events.Android.Bindings
{
    internal sealed class ProgressLoaderColorBinding : GenericViewBinding<Color, ProgressBar>
    {
        public ProgressLoaderColorBinding(ProgressBar view) : base(view)
        {

        }

        protected override void Apply(ProgressBar view, Color value)
        {
            // SrcIn keeps the drawable's shape and alpha but replaces its colour with the bound
            // one.
            view.IndeterminateDrawable.SetColorFilter(value, PorterDuff.Mode.SrcIn);
        }
    }
}
