/*
 * A TextView drawn rotated by a quarter turn. Measuring swaps the width and height specs and then
 * the measured results, so the text is laid out as if horizontal and the view takes the transposed
 * size. Bottom gravity picks one rotation direction and any other gravity picks the other. Drawing
 * rotates the canvas and lets the text layout paint itself.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Events.Android.Controls
{
    [global::Android.Runtime.Register("controls.VerticalTextView")]
    public class VerticalTextView : TextView
    {
        private readonly bool _topDown;

        public VerticalTextView(Context context) : this(context, null)
        {
        }

        public VerticalTextView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public VerticalTextView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            // With bottom gravity the vertical part is changed to Top, keeping the horizontal
            // bits, and the opposite rotation is chosen.
            if (global::Android.Views.Gravity.IsVertical(Gravity) && (Gravity & GravityFlags.VerticalGravityMask) == GravityFlags.Bottom)
            {
                Gravity = (Gravity & GravityFlags.HorizontalGravityMask)|GravityFlags.Top;
                _topDown = false;
            }
            else
            {
                _topDown = true;
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Example: a 40 wide by 200 high slot is measured as 200 wide by 40 high for the text,
            // and the results are swapped back.
            base.OnMeasure(heightMeasureSpec, widthMeasureSpec);
            SetMeasuredDimension(MeasuredHeight, MeasuredWidth);
        }

        protected override void OnDraw(Canvas canvas)
        {
            TextPaint textPaint = Paint;
            textPaint.Color = new Color(CurrentTextColor);
            textPaint.DrawableState = GetDrawableState();

            canvas.Save();

            // Bottom-up: shift right by Width, then rotate 90 degrees; otherwise shift down by
            // Height, then rotate -90 degrees.
            if (!_topDown)
            {
                canvas.Translate(Width, 0);
                canvas.Rotate(90);
            }
            else
            {
                canvas.Translate(0, Height);
                canvas.Rotate(-90);
            }

            // Padding is applied in the rotated space before the layout draws.
            canvas.Translate(CompoundPaddingLeft, ExtendedPaddingTop);
            Layout.Draw(canvas);
            canvas.Restore();
        }
        
    }
}
