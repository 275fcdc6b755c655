// Stand-in for Mono.Android's Android.Text.Style: the span kinds styled text carries.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Text.Style
{
	public interface IParagraphStyle : IJavaObject { }
	public interface IAlignmentSpan : IParagraphStyle { Layout.Alignment Alignment { get; } }
	public interface ILineHeightSpan : IParagraphStyle, IWrapTogetherSpan { }
	public interface ILineBackgroundSpan : IParagraphStyle { }
	public interface IWrapTogetherSpan : IParagraphStyle { }
	public interface ILeadingMarginSpan : IParagraphStyle { }
	public interface IUpdateAppearance : IJavaObject { }

	[Register ("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
	public abstract class CharacterStyle : Java.Lang.Object
	{
		protected CharacterStyle () { }
		protected CharacterStyle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		/// <summary>
		/// The default does nothing, and only ClickableSpan overrides it here. So StyleSpan,
		/// UnderlineSpan, StrikethroughSpan, RelativeSizeSpan and ForegroundColorSpan leave the
		/// paint unchanged. In Android each of them sets its typeface style, underline,
		/// strike-through, text size or color on the paint.
		/// </summary>
		public virtual void UpdateDrawState (TextPaint tp) { }
	}

	[Register ("android/text/style/MetricAffectingSpan", DoNotGenerateAcw = true)]
	public abstract class MetricAffectingSpan : CharacterStyle
	{
		protected MetricAffectingSpan () { }
		protected MetricAffectingSpan (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
	public class StyleSpan : MetricAffectingSpan
	{
		public StyleSpan (TypefaceStyle style) { Style = style; }
		public TypefaceStyle Style { get; }
	}

	[Register ("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
	public class UnderlineSpan : CharacterStyle
	{
		public UnderlineSpan () { }
	}

	[Register ("android/text/style/StrikethroughSpan", DoNotGenerateAcw = true)]
	public class StrikethroughSpan : CharacterStyle
	{
		public StrikethroughSpan () { }
	}

	[Register ("android/text/style/RelativeSizeSpan", DoNotGenerateAcw = true)]
	public class RelativeSizeSpan : MetricAffectingSpan
	{
		public RelativeSizeSpan (float proportion) { SizeChange = proportion; }
		public float SizeChange { get; }
	}

	[Register ("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
	public class ForegroundColorSpan : CharacterStyle
	{
		public ForegroundColorSpan (Color color) { ForegroundColor = color.ToArgb (); }
		public ForegroundColorSpan (int color) { ForegroundColor = color; }
		public int ForegroundColor { get; }
	}

	[Register ("android/text/style/ClickableSpan", DoNotGenerateAcw = true)]
	public abstract class ClickableSpan : CharacterStyle
	{
		protected ClickableSpan () { }
		protected ClickableSpan (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract void OnClick (Android.Views.View widget);
		public override void UpdateDrawState (TextPaint ds)
		{
			ds.Color = new Color (ds.LinkColor);
			ds.UnderlineText = true;
		}
	}

	[Register ("android/text/style/URLSpan", DoNotGenerateAcw = true)]
	public class URLSpan : ClickableSpan
	{
		public URLSpan (string url) { URL = url; }
		protected URLSpan (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual string URL { get; }
		public override void OnClick (Android.Views.View widget)
		{
			var intent = new Android.Content.Intent (Android.Content.Intent.ActionView, Android.Net.Uri.Parse (URL));
			widget?.Context?.StartActivity (intent);
		}
	}

	[Register ("android/text/style/BulletSpan", DoNotGenerateAcw = true)]
	public class BulletSpan : Java.Lang.Object, ILeadingMarginSpan
	{
		/// <summary>
		/// GapWidth stays 0 here. Android's no-argument BulletSpan uses a standard gap of 2 pixels.
		/// </summary>
		public BulletSpan () { }
		public BulletSpan (int gapWidth) { GapWidth = gapWidth; }
		public int GapWidth { get; }
	}

	[Register ("android/text/style/AlignmentSpan$Standard", DoNotGenerateAcw = true)]
	public class AlignmentSpanStandard : Java.Lang.Object, IAlignmentSpan
	{
		public AlignmentSpanStandard (Layout.Alignment alignment) { Alignment = alignment; }
		public Layout.Alignment Alignment { get; }
	}

	public enum SpanAlign { Bottom = 0, Baseline = 1 }

	[Register ("android/text/style/ReplacementSpan", DoNotGenerateAcw = true)]
	public abstract class ReplacementSpan : MetricAffectingSpan
	{
		protected ReplacementSpan () { }
		protected ReplacementSpan (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract int GetSize (Paint paint, Java.Lang.ICharSequence text, int start, int end, Paint.FontMetricsInt fm);
		public abstract void Draw (Canvas canvas, Java.Lang.ICharSequence text, int start, int end, float x, int top, int y, int bottom, Paint paint);
	}

	[Register ("android/text/style/DynamicDrawableSpan", DoNotGenerateAcw = true)]
	public abstract class DynamicDrawableSpan : ReplacementSpan
	{
		protected DynamicDrawableSpan () { }
		protected DynamicDrawableSpan (SpanAlign verticalAlignment) { VerticalAlignment = verticalAlignment; }
		protected DynamicDrawableSpan (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public SpanAlign VerticalAlignment { get; }
		public abstract Android.Graphics.Drawables.Drawable Drawable { get; }
		/// <summary>
		/// fm is not filled in. Android sets its ascent and descent from the drawable's height.
		/// </summary>
		public override int GetSize (Paint paint, Java.Lang.ICharSequence text, int start, int end, Paint.FontMetricsInt fm)
			=> Drawable?.Bounds.Width () ?? 0;
		/// <summary>
		/// This draws nothing. Android draws the drawable at x.
		/// </summary>
		public override void Draw (Canvas canvas, Java.Lang.ICharSequence text, int start, int end, float x, int top, int y, int bottom, Paint paint) { }
	}

	/// <summary>An image in the text (its drawable is a blank placeholder; the resource it came from is kept).</summary>
	[Register ("android/text/style/ImageSpan", DoNotGenerateAcw = true)]
	public class ImageSpan : DynamicDrawableSpan
	{
		readonly Android.Graphics.Drawables.Drawable drawable;
		public ImageSpan (Android.Graphics.Drawables.Drawable d) : this (d, SpanAlign.Bottom) { }
		public ImageSpan (Android.Graphics.Drawables.Drawable d, SpanAlign verticalAlignment) : base (verticalAlignment) { drawable = d; }
		public ImageSpan (Android.Graphics.Drawables.Drawable d, string source) : this (d) { Source = source; }
		public ImageSpan (Android.Content.Context context, Bitmap b) : this (new Android.Graphics.Drawables.BitmapDrawable (b)) { }
		public ImageSpan (Android.Content.Context context, int resourceId) : this (context, resourceId, SpanAlign.Bottom) { }
		public ImageSpan (Android.Content.Context context, int resourceId, SpanAlign verticalAlignment)
			: this (Android.Host.Inflation.GetDrawable (context, resourceId), verticalAlignment) { ResourceId = resourceId; }
		protected ImageSpan (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override Android.Graphics.Drawables.Drawable Drawable => drawable;
		public string Source { get; }
		public int ResourceId { get; }
	}
}
