// Stand-in for Mono.Android's Android.Text.Method: movement and transformation methods a TextView keeps.
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
	public interface IMovementMethod : IJavaObject
	{
		bool OnTouchEvent (TextView widget, ISpannable text, MotionEvent e);
	}

	/// <summary>Makes the clickable spans of a text view tappable: a tap on the text at a link's offset
	/// calls its OnClick.</summary>
	[Register ("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
	public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public LinkMovementMethod () { }
		protected LinkMovementMethod (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		static LinkMovementMethod instance;
		public static IMovementMethod Instance => instance ?? (instance = new LinkMovementMethod ());

		public virtual bool OnTouchEvent (TextView widget, ISpannable text, MotionEvent e)
		{
			if (e.ActionMasked != MotionEventActions.Up)
				return e.ActionMasked == MotionEventActions.Down && LinkAt (widget, text, e) != null;
			var link = LinkAt (widget, text, e);
			link?.OnClick (widget);
			return link != null;
		}

		static Android.Text.Style.ClickableSpan LinkAt (TextView widget, ISpannable text, MotionEvent e)
		{
			var layout = widget.Layout;
			var line = layout.GetLineForVertical ((int) e.GetY () - widget.TotalPaddingTop + widget.ScrollY);
			var offset = layout.GetOffsetForHorizontal (line, e.GetX () - widget.TotalPaddingLeft + widget.ScrollX);
			foreach (var span in text.GetSpans (offset, offset, null))
				if (span is Android.Text.Style.ClickableSpan link)
					return link;
			return null;
		}
	}

}
