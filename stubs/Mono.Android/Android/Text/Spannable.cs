// Stand-in for Mono.Android's Android.Text: styled text that keeps its spans.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
	[Flags]
	public enum SpanTypes
	{
		InclusiveExclusive = 17,
		InclusiveInclusive = 18,
		ExclusiveExclusive = 33,
		ExclusiveInclusive = 34,
		Paragraph = 51,
		Composing = 256,
		/// <summary>
		/// PointMark is 18 here, the same value as MarkPoint, while Android's SPAN_POINT_MARK is
		/// 33, the value of ExclusiveExclusive.
		/// </summary>
		PointMark = 18,
		MarkMark = 17,
		MarkPoint = 18,
		PointPoint = 34,
	}

	public interface ISpanned : ICharSequence
	{
		int GetSpanStart (Java.Lang.Object tag);
		int GetSpanEnd (Java.Lang.Object tag);
		SpanTypes GetSpanFlags (Java.Lang.Object tag);
		Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type);
		int NextSpanTransition (int start, int limit, Java.Lang.Class type);
	}

	public interface ISpannable : ISpanned
	{
		void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags);
		void RemoveSpan (Java.Lang.Object what);
	}

	public interface IEditable : ISpannable
	{
		IEditable Append (ICharSequence text);
		IEditable Replace (int st, int en, ICharSequence text);
		void Clear ();
	}

	public interface INoCopySpan : IJavaObject { }

	public static class IEditableExtensions
	{
		public static IEditable Append (this IEditable self, string text) => self.Append (new Java.Lang.String (text ?? string.Empty));
		public static IEditable Replace (this IEditable self, int st, int en, string text) => self.Replace (st, en, new Java.Lang.String (text ?? string.Empty));
		public static IEditable Insert (this IEditable self, int where, string text) => self.Replace (where, where, new Java.Lang.String (text ?? string.Empty));
	}

	/// <summary>A span as kept by the styled text.</summary>
	public sealed class SpanRange
	{
		public Java.Lang.Object Span;
		public int Start;
		public int End;
		public SpanTypes Flags;
	}

	public abstract class SpannableBase : Java.Lang.Object, ISpannable
	{
		protected readonly System.Text.StringBuilder text = new System.Text.StringBuilder ();
		protected readonly List<SpanRange> spans = new List<SpanRange> ();

		protected SpannableBase (string source)
		{
			text.Append (source ?? string.Empty);
			if (source is null)
				return;
		}

		protected SpannableBase (ICharSequence source)
		{
			text.Append (source?.ToString () ?? string.Empty);
			if (source is ISpanned spanned)
				foreach (var s in spanned.GetSpans (0, spanned.Length (), null))
					spans.Add (new SpanRange { Span = s, Start = spanned.GetSpanStart (s), End = spanned.GetSpanEnd (s), Flags = spanned.GetSpanFlags (s) });
		}

		protected SpannableBase (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>Every span with its range, in the order they were set.</summary>
		public IReadOnlyList<SpanRange> Spans => spans;

		public char CharAt (int index) => text [index];
		public int Length () => text.Length;
		public ICharSequence SubSequenceFormatted (int start, int end)
		{
			var sub = new SpannableString (text.ToString (start, end - start));
			foreach (var s in spans.Where (s => s.End > start && s.Start < end))
				sub.SetSpan (s.Span, System.Math.Max (0, s.Start - start), System.Math.Min (end, s.End) - start, s.Flags);
			return sub;
		}
		public override string ToString () => text.ToString ();
		public IEnumerator<char> GetEnumerator () => text.ToString ().GetEnumerator ();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => GetEnumerator ();

		public virtual void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			// Any bad range throws System.IndexOutOfRangeException with the "ends beyond length"
			// message. Android throws IndexOutOfBoundsException and gives a separate message when
			// end is before start.
			if (start < 0 || end > text.Length || start > end)
				throw new IndexOutOfRangeException ($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
			spans.RemoveAll (s => ReferenceEquals (s.Span, what));
			spans.Add (new SpanRange { Span = what, Start = start, End = end, Flags = flags });
		}

		public void RemoveSpan (Java.Lang.Object what) => spans.RemoveAll (s => ReferenceEquals (s.Span, what));
		public int GetSpanStart (Java.Lang.Object tag) => spans.FirstOrDefault (s => ReferenceEquals (s.Span, tag))?.Start ?? -1;
		public int GetSpanEnd (Java.Lang.Object tag) => spans.FirstOrDefault (s => ReferenceEquals (s.Span, tag))?.End ?? -1;
		public SpanTypes GetSpanFlags (Java.Lang.Object tag) => spans.FirstOrDefault (s => ReferenceEquals (s.Span, tag))?.Flags ?? 0;

		/// <summary>
		/// The type matches only when its Java name equals the span's own class name. Android uses
		/// Class.isInstance, so asking for ClickableSpan there also returns URLSpan spans.
		/// </summary>
		public Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type)
			=> spans.Where (s => s.End >= start && s.Start <= end)
				.Where (s => type == null || type.Name == "java.lang.Object" || JNIEnv.JavaClassName (s.Span.GetType ()).Replace ('/', '.') == type.Name)
				.Select (s => s.Span).ToArray ();

		public T [] GetSpans<T> (int start, int end) => spans.Where (s => s.End >= start && s.Start <= end).Select (s => s.Span).OfType<T> ().ToArray ();

		/// <summary>
		/// Here type is ignored and every span counts. Android considers only spans of the given
		/// class.
		/// </summary>
		public int NextSpanTransition (int start, int limit, Java.Lang.Class type)
		{
			var next = limit;
			foreach (var s in spans) {
				if (s.Start > start && s.Start < next) next = s.Start;
				if (s.End > start && s.End < next) next = s.End;
			}
			return next;
		}
	}

	[Register ("android/text/SpannableString", DoNotGenerateAcw = true)]
	public class SpannableString : SpannableBase
	{
		public SpannableString (string source) : base (source) { }
		public SpannableString (ICharSequence source) : base (source) { }
		protected SpannableString (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static SpannableString ValueOf (ICharSequence source) => source as SpannableString ?? new SpannableString (source);
	}

	[Register ("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
	public class SpannableStringBuilder : SpannableBase, IEditable
	{
		public SpannableStringBuilder () : base ((string) null) { }
		public SpannableStringBuilder (string source) : base (source) { }
		public SpannableStringBuilder (ICharSequence source) : base (source) { }
		protected SpannableStringBuilder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public SpannableStringBuilder Append (string value)
		{
			text.Append (value);
			return this;
		}

		public SpannableStringBuilder Append (char value)
		{
			text.Append (value);
			return this;
		}

		public IEditable Append (ICharSequence value)
		{
			var at = text.Length;
			text.Append (value?.ToString ());
			if (value is ISpanned spanned)
				foreach (var s in spanned.GetSpans (0, spanned.Length (), null))
					spans.Add (new SpanRange { Span = s, Start = at + spanned.GetSpanStart (s), End = at + spanned.GetSpanEnd (s), Flags = spanned.GetSpanFlags (s) });
			return this;
		}

		public IEditable Replace (int st, int en, ICharSequence value)
		{
			var insert = value?.ToString () ?? string.Empty;
			text.Remove (st, en - st).Insert (st, insert);
			var delta = insert.Length - (en - st);
			// Span flags are not consulted. On a pure insertion at a span's start or end, that end
			// moves past the new text whatever the flags. Android leaves a MARK end in place, and
			// unlike here it also sends the text-watcher callbacks and copies the spans of a
			// spanned replacement.
			foreach (var s in spans) {
				if (s.Start >= en) s.Start += delta; else if (s.Start > st) s.Start = st;
				if (s.End >= en) s.End += delta; else if (s.End > st) s.End = st + insert.Length;
			}
			return this;
		}

		public SpannableStringBuilder Insert (int where, string value)
		{
			Replace (where, where, new Java.Lang.String (value));
			return this;
		}

		public SpannableStringBuilder Delete (int start, int end)
		{
			Replace (start, end, new Java.Lang.String (string.Empty));
			return this;
		}

		/// <summary>
		/// This removes the spans as well. Android's clear keeps the spans and only empties the
		/// text.
		/// </summary>
		public void Clear ()
		{
			text.Clear ();
			spans.Clear ();
		}
	}

	public static class TextUtils
	{
		public static bool IsEmpty (string s) => string.IsNullOrEmpty (s);
		public static bool IsEmpty (ICharSequence s) => s == null || s.Length () == 0;

		/// <summary>Copies the spans of source between start and end (of the given class, or all) into
		/// dest at destoff.</summary>
		public static void CopySpansFrom (ISpanned source, int start, int end, Class kind, ISpannable dest, int destoff)
		{
			foreach (var span in source.GetSpans (start, end, kind)) {
				var st = System.Math.Max (start, source.GetSpanStart (span));
				var en = System.Math.Min (end, source.GetSpanEnd (span));
				dest.SetSpan (span, st - start + destoff, en - start + destoff, source.GetSpanFlags (span));
			}
		}

		public enum TruncateAt { Start, Middle, End, Marquee }
	}

	/// <summary>Text broken into lines: at new lines and, past the width, at the last space that fits
	/// (glyphs are half the text size wide on average).</summary>
	public abstract class Layout : Java.Lang.Object
	{
		readonly List<int> lineStarts = new List<int> ();

		protected Layout (ICharSequence text, TextPaint paint, int width, Alignment align, float spacingMult, float spacingAdd)
		{
			Text = text ?? new Java.Lang.String (string.Empty);
			Paint = paint;
			Width = width;
			GetAlignment = align;
			SpacingMultiplier = spacingMult;
			SpacingAdd = spacingAdd;
			BreakLines ();
		}
		protected Layout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public ICharSequence Text { get; }
		public TextPaint Paint { get; }
		public int Width { get; }
		public Alignment GetAlignment { get; }
		public float SpacingMultiplier { get; }
		public float SpacingAdd { get; }

		void BreakLines ()
		{
			var s = Text.ToString ();
			var perLine = System.Math.Max (1, (int) (Width / System.Math.Max (0.001f, (Paint?.TextSize ?? 12f) * 0.5f)));
			var start = 0;
			lineStarts.Add (0);
			while (start < s.Length) {
				var newLine = s.IndexOf ('\n', start);
				var paragraphEnd = newLine < 0 ? s.Length : newLine;
				if (paragraphEnd - start <= perLine) {
					if (newLine < 0)
						break;
					start = newLine + 1;
					lineStarts.Add (start);
					continue;
				}
				var cut = s.LastIndexOf (' ', start + perLine, perLine);
				start = cut > start ? cut + 1 : start + perLine;
				lineStarts.Add (start);
			}
		}

		public int LineCount => lineStarts.Count;
		int LineHeight => (int) System.Math.Round ((Paint ?? new TextPaint ()).GetFontMetricsInt (null) * SpacingMultiplier + SpacingAdd);
		public int Height => LineCount * LineHeight;
		public int GetLineTop (int line) => line * LineHeight;
		public int GetLineBottom (int line) => (line + 1) * LineHeight;
		public int GetLineStart (int line) => lineStarts [line];
		public int GetLineEnd (int line) => line + 1 < lineStarts.Count ? lineStarts [line + 1] : Text.Length ();
		public float GetLineWidth (int line) => (Paint ?? new TextPaint ()).MeasureText (Text.ToString (), GetLineStart (line), GetLineEnd (line));
		public int GetLineForOffset (int offset)
		{
			var line = 0;
			while (line + 1 < lineStarts.Count && lineStarts [line + 1] <= offset)
				line++;
			return line;
		}
		public int GetLineForVertical (int vertical) => System.Math.Max (0, System.Math.Min (LineCount - 1, vertical / System.Math.Max (1, LineHeight)));
		public int GetOffsetForHorizontal (int line, float horiz)
			=> System.Math.Min (GetLineEnd (line), GetLineStart (line) + (int) (horiz / System.Math.Max (0.001f, (Paint?.TextSize ?? 12f) * 0.5f)));
		/// <summary>
		/// This draws nothing. Android's Layout draws its text onto the canvas.
		/// </summary>
		public virtual void Draw (Android.Graphics.Canvas canvas) { }

		[Register ("android/text/Layout$Alignment", DoNotGenerateAcw = true)]
		public sealed class Alignment : Java.Lang.Enum
		{
			readonly string name;
			Alignment (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
			public Alignment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { name = (JNIEnv.Target (handle) as JavaInstance)?.Name; }
			public static readonly Alignment AlignNormal = new Alignment ("ALIGN_NORMAL");
			public static readonly Alignment AlignOpposite = new Alignment ("ALIGN_OPPOSITE");
			public static readonly Alignment AlignCenter = new Alignment ("ALIGN_CENTER");
			public override string ToString () => name;
		}
	}

	[Register ("android/text/StaticLayout", DoNotGenerateAcw = true)]
	public class StaticLayout : Layout
	{
		/// <summary>
		/// includepad is ignored. In Android it adds the font's top and bottom padding to the first
		/// and last lines.
		/// </summary>
		public StaticLayout (ICharSequence source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
			: base (source, paint, width, align, spacingmult, spacingadd) { }
		public StaticLayout (string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
			: base (new Java.Lang.String (source ?? string.Empty), paint, width, align, spacingmult, spacingadd) { }
		protected StaticLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
