// Stand-in for Mono.Android's Android.Text.Format.DateFormat: the device's 12/24-hour choice follows the
// current culture's short time pattern.
using System;
using System.Globalization;
using Android.Content;
using Android.Runtime;

namespace Android.Text.Format
{
	[Register ("android/text/format/DateFormat", DoNotGenerateAcw = true)]
	public class DateFormat : Java.Lang.Object
	{
		public DateFormat () { }
		protected DateFormat (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static bool Is24HourFormat (Context context) => CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains ("H");
	}
}
