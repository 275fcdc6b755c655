/*
 * Draws a dashed underline under each line of text the span covers. The constructor builds one
 * stroke paint from the color and dash effect. ChooseHeight pushes each line's bottom down by
 * BaselineOffset so the line has room. DrawBackground then strokes a path from the line's left
 * edge, across the measured text width, at baseline plus that offset. StrokeWidth and
 * BaselineOffset can change after construction and are read on every measure and draw pass.
 */
using System;

using global::Android.Graphics;
using global::Android.Text.Style;

using Java.Lang;

namespace Events.Android.Controls.Span
{
	/// <summary>
	/// Represents underline text style that makes line with designated stroke width 
	/// and configurable <see cref="DashPathEffect"/>
	/// </summary>
	public sealed class DashedUnderlineSpan : Java.Lang.Object, ILineHeightSpan, ILineBackgroundSpan, IParagraphStyle, IWrapTogetherSpan
	{
		readonly Paint _linePaint;
	    /// <summary>
	    /// Reused for every DrawBackground call and reset first each time, so no path is allocated
	    /// per drawn line.
	    /// </summary>
	    readonly Path _workingPath = new Path();

		public DashedUnderlineSpan(Color color, DashPathEffect pathEffect)
		{
			_linePaint = CreatePaint(color, pathEffect);
		}

		static Paint CreatePaint(Color color, DashPathEffect pathEffect)
		{
			var result = new Paint();
			// Alpha is copied too, so a translucent color gives a translucent underline.
			result.SetARGB(color.A, color.R, color.G, color.B);
			result.SetStyle(Paint.Style.Stroke);
			result.SetPathEffect(pathEffect);
			result.Dither = true;
			return result;
		}

		public float StrokeWidth
		{
			get
			{
				return _linePaint.StrokeWidth;
			}
			set
			{
				_linePaint.StrokeWidth = value;
			}
		}

        public float BaselineOffset { get; set; }

        protected override void Dispose(bool disposing)
		{
			_linePaint.Dispose();
            _workingPath.Dispose();
			base.Dispose(disposing);
		}

		public void DrawBackground(Canvas canvas, Paint paint, int left, int right, int top, 
            int baseline, int bottom, ICharSequence text, int start, int end, int lnum)
		{
			var textWidth = (int)global::System.Math.Round(paint.MeasureText(text, start, end));
		    // Math.Round rounds halves to even: baseline 40 with offset 2.5 gives 42, and with
		    // offset 3.6 gives 44.
		    var lineYcoord = (int) global::System.Math.Round(baseline + BaselineOffset);
		    _workingPath.Reset();
            _workingPath.MoveTo(left, lineYcoord);
            _workingPath.LineTo(left + textWidth, lineYcoord);
		    canvas.DrawPath(_workingPath, _linePaint);
		}

        public void ChooseHeight(ICharSequence text, int start, int end, int spanstartv, int v, Paint.FontMetricsInt fm)
        {
		    // Uses the same rounding as DrawBackground, so the extra space matches the row where
		    // the line is drawn.
		    fm.Bottom += (int) global::System.Math.Round(BaselineOffset);
        }
	}
}
