// Stand-in for Mono.Android's Android.Widget: widgets that keep their state.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		public TextView (Context context) : base (context) { }
		protected TextView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Java.Lang.ICharSequence TextFormatted { get; set; }
		public string Text { get => TextFormatted?.ToString () ?? string.Empty; set => TextFormatted = value == null ? null : new Java.Lang.String (value); }
		public float TextSize { get; set; } = 14f;
	}

	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
		protected LinearLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
		protected RelativeLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
	public abstract class BaseAdapter : Java.Lang.Object
	{
		protected BaseAdapter () { }
		protected BaseAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
	public class ArrayAdapter : BaseAdapter
	{
		public ArrayAdapter (Context context, int resource) { }
		protected ArrayAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
