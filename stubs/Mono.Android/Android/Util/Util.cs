// Stand-in for Mono.Android's Android.Util: display metrics of the device (a 1080x1920 phone at density 2),
// dimension conversion, the log (warnings and errors to stderr, the rest to the trace), Size, SparseArray.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Util
{
	public enum DisplayMetricsDensity { Low = 120, Medium = 160, Tv = 213, High = 240, Xhigh = 320, Xxhigh = 480, Xxxhigh = 640, Default = 160 }

	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public class DisplayMetrics : Java.Lang.Object
	{
		/// <summary>This device's metrics.</summary>
		internal static readonly DisplayMetrics Device = new DisplayMetrics {
			Density = 2f, ScaledDensity = 2f, DensityDpi = DisplayMetricsDensity.Xhigh, WidthPixels = 1080, HeightPixels = 1920, Xdpi = 320f, Ydpi = 320f,
		};

		public DisplayMetrics () { }
		protected DisplayMetrics (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public float Density { get; set; }
		public float ScaledDensity { get; set; }
		public DisplayMetricsDensity DensityDpi { get; set; }
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }

		public void SetTo (DisplayMetrics o)
		{
			Density = o.Density;
			ScaledDensity = o.ScaledDensity;
			DensityDpi = o.DensityDpi;
			WidthPixels = o.WidthPixels;
			HeightPixels = o.HeightPixels;
			Xdpi = o.Xdpi;
			Ydpi = o.Ydpi;
		}

		/// <summary>
		/// This copies the fixed phone metrics above. Android's setToDefaults leaves widthPixels
		/// and heightPixels at 0 and takes the density from the device's default density.
		/// </summary>
		public void SetToDefaults () => SetTo (Device);
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	public enum DataType { Null = 0, Reference = 1, Attribute = 2, String = 3, Float = 4, Dimension = 5, Fraction = 6, FirstInt = 16, IntDec = 16, IntHex = 17, IntBoolean = 18, FirstColorInt = 28, IntColorArgb8 = 28, IntColorRgb8 = 29, IntColorArgb4 = 30, IntColorRgb4 = 31 }

	[Register ("android/util/TypedValue", DoNotGenerateAcw = true)]
	public class TypedValue : Java.Lang.Object
	{
		public TypedValue () { }
		protected TypedValue (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public DataType Type { get; set; }
		public int Data { get; set; }
		public int ResourceId { get; set; }
		public Java.Lang.ICharSequence StringFormatted { get; set; }
		public string String => StringFormatted?.ToString ();
		public float Float => BitConverter.Int32BitsToSingle (Data);

		public static float ApplyDimension ([GeneratedEnum] ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Dip: return value * metrics.Density;
			case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
			case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
			case ComplexUnitType.In: return value * metrics.Xdpi;
			case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
			default: return value;
			}
		}

		// A complex dimension: unit in bits 0-3, radix in 4-5, mantissa in 8-31.
		static readonly float [] radixScale = { 1f / (1 << 0), 1f / (1 << 7), 1f / (1 << 15), 1f / (1 << 23) };

		/// <summary>
		/// The scales here lack Android's extra 1/256 factor for the mantissa's 8-bit shift. So for
		/// the same complex value the result is 256 times what Android's complexToFloat returns.
		/// </summary>
		public static float ComplexToFloat (int complex) => (complex & unchecked ((int) 0xffffff00)) * radixScale [(complex >> 4) & 3];
		public static float ComplexToDimension (int data, DisplayMetrics metrics) => ApplyDimension ((ComplexUnitType) (data & 15), ComplexToFloat (data), metrics);
		public static int ComplexToDimensionPixelOffset (int data, DisplayMetrics metrics) => (int) ComplexToDimension (data, metrics);
		public static int ComplexToDimensionPixelSize (int data, DisplayMetrics metrics)
		{
			var f = ComplexToDimension (data, metrics);
			var res = (int) (f >= 0 ? f + 0.5f : f - 0.5f);
			return res != 0 ? res : f == 0 ? 0 : f > 0 ? 1 : -1;
		}
		public float GetDimension (DisplayMetrics metrics) => ComplexToDimension (Data, metrics);
		/// <summary>
		/// Android formats by type, for example a color as hex and a dimension with its unit. Here
		/// any non-string value is its Data in decimal.
		/// </summary>
		public string CoerceToString () => String ?? Data.ToString ();
	}

	[Register ("android/util/Log", DoNotGenerateAcw = true)]
	public sealed class Log : Java.Lang.Object
	{
		static int Write (string level, string tag, string msg, Exception tr = null)
		{
			var line = level + "/" + tag + ": " + msg + (tr == null ? "" : Environment.NewLine + tr);
			if (level == "W" || level == "E" || level == "A")
				Console.Error.WriteLine (line);
			else
				System.Diagnostics.Trace.WriteLine (line);
			return line.Length;
		}

		static string F (string format, object [] args) => args == null || args.Length == 0 ? format : string.Format (format, args);

		public static int Verbose (string tag, string msg) => Write ("V", tag, msg);
		public static void Verbose (string tag, string format, params object [] args) => Write ("V", tag, F (format, args));
		public static int Debug (string tag, string msg) => Write ("D", tag, msg);
		public static void Debug (string tag, string format, params object [] args) => Write ("D", tag, F (format, args));
		public static int Info (string tag, string msg) => Write ("I", tag, msg);
		public static void Info (string tag, string format, params object [] args) => Write ("I", tag, F (format, args));
		public static int Warn (string tag, string msg) => Write ("W", tag, msg);
		public static void Warn (string tag, string format, params object [] args) => Write ("W", tag, F (format, args));
		public static int Warn (string tag, Java.Lang.Throwable tr, string msg) => Write ("W", tag, msg, tr);
		public static int Error (string tag, string msg) => Write ("E", tag, msg);
		public static void Error (string tag, string format, params object [] args) => Write ("E", tag, F (format, args));
		public static int Error (string tag, Java.Lang.Throwable tr, string msg) => Write ("E", tag, msg, tr);
		public static int Wtf (string tag, string msg) => Write ("A", tag, msg);
		/// <summary>
		/// This is true for every tag and level. Android's default makes only Info and above
		/// loggable unless a log property is set for the tag.
		/// </summary>
		public static bool IsLoggable (string tag, LogPriority level) => true;
	}

	public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

	[Register ("android/util/Size", DoNotGenerateAcw = true)]
	public sealed class Size : Java.Lang.Object
	{
		public Size (int width, int height) { Width = width; Height = height; }
		public int Width { get; }
		public int Height { get; }
		public override bool Equals (object obj) => obj is Size s && s.Width == Width && s.Height == Height;
		public override int GetHashCode () => Width * 31 + Height;
		public override string ToString () => Width + "x" + Height;
	}

	[Register ("android/util/SparseArray", DoNotGenerateAcw = true)]
	public class SparseArray : Java.Lang.Object
	{
		readonly SortedList<int, Java.Lang.Object> items = new SortedList<int, Java.Lang.Object> ();
		public SparseArray () { }
		public SparseArray (int initialCapacity) { }
		public Java.Lang.Object Get (int key) => items.TryGetValue (key, out var v) ? v : null;
		public void Put (int key, Java.Lang.Object value) => items [key] = value;
		public void Append (int key, Java.Lang.Object value) => items [key] = value;
		public void Remove (int key) => items.Remove (key);
		public void Delete (int key) => items.Remove (key);
		public void Clear () => items.Clear ();
		public int Size () => items.Count;
		public int KeyAt (int index) => items.Keys [index];
		public Java.Lang.Object ValueAt (int index) => items.Values [index];
		public int IndexOfKey (int key) => items.IndexOfKey (key);
	}
}
