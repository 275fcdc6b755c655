// Stand-in for Mono.Android's Android.Text input pieces: text watchers and their event arguments,
// input filters, input types and Html.FromHtml.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
	public interface ITextWatcher : INoCopySpan
	{
		void AfterTextChanged (IEditable s);
		void BeforeTextChanged (ICharSequence s, int start, int count, int after);
		void OnTextChanged (ICharSequence s, int start, int before, int count);
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (IEnumerable<char> text, int start, int beforeCount, int afterCount)
		{
			Text = text;
			Start = start;
			BeforeCount = beforeCount;
			AfterCount = afterCount;
		}
		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	public class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs (IEditable editable) { Editable = editable; }
		public IEditable Editable { get; }
	}

	public interface IInputFilter : IJavaObject
	{
		ICharSequence FilterFormatted (ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
	}

	/// <summary>Keeps the text within a number of characters.</summary>
	[Register ("android/text/InputFilter$LengthFilter", DoNotGenerateAcw = true)]
	public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
	{
		public InputFilterLengthFilter (int max) { Max = max; }
		protected InputFilterLengthFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public int Max { get; }
		public virtual ICharSequence FilterFormatted (ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			var keep = Max - (dest.Length () - (dend - dstart));
			if (keep <= 0)
				return new Java.Lang.String (string.Empty);
			if (keep >= end - start)
				return null;
			keep += start;
			if (char.IsHighSurrogate (source.CharAt (keep - 1))) {
				--keep;
				if (keep == start)
					return new Java.Lang.String (string.Empty);
			}
			return source.SubSequenceFormatted (start, keep);
		}
	}

	/// <summary>HTML to styled text (through the HTML replacement of the Java side).</summary>
	public static class Html
	{
		public static ISpanned FromHtml (string source) => Android.Runtime.JavaSide.HtmlSpannerLibrary.FromHtml (source);
	}
}
