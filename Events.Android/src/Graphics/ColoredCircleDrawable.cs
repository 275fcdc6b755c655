/*
 * Solid circle drawable in one color, given either as a Color or as a string parsed by
 * Color.ParseColor. It is wrapped so that drawing and sizing go to the inner oval shape.
 */
using global::Android.Graphics;
using global::Android.Graphics.Drawables;
using global::Android.Graphics.Drawables.Shapes;

using Android.Support.V7.Graphics.Drawable;
namespace Events.Android.Graphics
{
    public sealed class ColoredCircleDrawable : global::Android.Support.V7.Graphics.Drawable.DrawableWrapper
    {
        public ColoredCircleDrawable(string hex)
			: this(Color.ParseColor(hex))
        {
        }

        public ColoredCircleDrawable(Color color)
            : base(MarkerDrawable(color))
        {
        }

        static Drawable MarkerDrawable(Color color)
        {
            var result = new ShapeDrawable(new OvalShape());
            // Src mode replaces the shape's pixels with the given color, so the oval is filled
            // with exactly that color.
            result.SetColorFilter(color, PorterDuff.Mode.Src);
            return result;
        }
    }
}
