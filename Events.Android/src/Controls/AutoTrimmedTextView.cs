/*
 * A text view that, whenever its height is constrained, limits MaxLines to the number of whole
 * lines that fit in the available height minus the vertical padding. It then measures itself
 * against a height of exactly that many lines, so no partly cut line is shown.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Events.Android.Controls
{
    [Register("controls.AutoTrimmedTextView")]
    internal sealed class AutoTrimmedTextView : TextView
    {
        private float _lineAdditionalVerticalPadding;
        private float _lineSpacingMultiplier = 1f;

        public AutoTrimmedTextView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public AutoTrimmedTextView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public AutoTrimmedTextView(Context context)
            : this(context, null)
        {
        }

        /// <summary>
        /// Keeps its own copies of the spacing values; LineHeight already includes them when
        /// measuring.
        /// </summary>
        public override void SetLineSpacing(float add, float mult)
        {
            _lineAdditionalVerticalPadding = add;
            _lineSpacingMultiplier = mult;
            base.SetLineSpacing(add, mult);
        }


        private float LineHeightFull
        {
            get { return LineHeight; }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var specs = new Misc.Graphics.MeasureSpecStruct(heightMeasureSpec);
            if (specs.Mode != MeasureSpecMode.Unspecified)
            {
                float lineHeight = LineHeightFull;
                // For example, a height of 100 with 10 padding at top and bottom and a line height
                // of 25 gives 80/25, which the cast truncates to 3.
                int numberOfLines = (int)((specs.Size - PaddingTop - PaddingBottom) / lineHeight);
                // At least one line is kept, even when the space is smaller than a single line.
                int newMaxLines = numberOfLines > 0 ? numberOfLines : 1;

                SetMaxLines(newMaxLines);

                // The height spec is rebuilt with the original mode and a size of 3*25+20=95 in
                // the example, which drops the leftover space.
                base.OnMeasure(widthMeasureSpec, (int)new Misc.Graphics.MeasureSpecStruct(specs.Mode, (int)(lineHeight * newMaxLines + PaddingTop + PaddingBottom)));
            }
            else
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
        }
    }
}
