// Stand-in for Mono.Android's Android.Graphics: colours, typefaces and drawing surfaces (nothing is drawn).
using System;
using System.Globalization;
using Android.Runtime;

namespace Android.Graphics
{
	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public struct Color
	{
		readonly int argb;
		public Color (int argb) { this.argb = argb; }
		public Color (int r, int g, int b) : this (255, r, g, b) { }
		public Color (int a, int r, int g, int b) { argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }
		public byte A => (byte) (argb >> 24);
		public byte R => (byte) (argb >> 16);
		public byte G => (byte) (argb >> 8);
		public byte B => (byte) argb;
		public int ToArgb () => argb;
		public static Color Argb (int a, int r, int g, int b) => new Color (a, r, g, b);
		public static Color Rgb (int r, int g, int b) => new Color (r, g, b);
		public static int GetAlphaComponent (int color) => (color >> 24) & 255;
		public static int GetRedComponent (int color) => (color >> 16) & 255;
		public static int GetGreenComponent (int color) => (color >> 8) & 255;
		public static int GetBlueComponent (int color) => color & 255;
		public static Color ParseColor (string text)
		{
			if (string.IsNullOrEmpty (text) || text [0] != '#' || (text.Length != 7 && text.Length != 9))
				throw new ArgumentException ("Unknown color");
			var value = uint.Parse (text.Substring (1), NumberStyles.HexNumber);
			if (text.Length == 7)
				value |= 0xFF000000;
			return new Color (unchecked ((int) value));
		}
		public static implicit operator int (Color c) => c.argb;
		public static Color Transparent => new Color (0);
		public static Color Black => new Color (unchecked ((int) 0xFF000000));
		public static Color White => new Color (unchecked ((int) 0xFFFFFFFF));
		public static Color Gray => new Color (unchecked ((int) 0xFF888888));
		public static Color LightGray => new Color (unchecked ((int) 0xFFCCCCCC));
		public static Color DarkGray => new Color (unchecked ((int) 0xFF444444));
		public static Color Red => new Color (unchecked ((int) 0xFFFF0000));
		public static Color Green => new Color (unchecked ((int) 0xFF00FF00));
		public static Color Blue => new Color (unchecked ((int) 0xFF0000FF));
		public override string ToString () => "#" + argb.ToString ("X8");
		public override bool Equals (object obj) => obj is Color c && c.argb == argb;
		public override int GetHashCode () => argb;
		public static bool operator == (Color a, Color b) => a.argb == b.argb;
		public static bool operator != (Color a, Color b) => a.argb != b.argb;
	}

	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public class Typeface : Java.Lang.Object
	{
		public Typeface (string family, TypefaceStyle style) { Family = family; Style = style; }
		protected Typeface (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public string Family { get; }
		public TypefaceStyle Style { get; }
		public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
		public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;
		public static readonly Typeface Default = new Typeface ("sans-serif", TypefaceStyle.Normal);
		public static readonly Typeface DefaultBold = new Typeface ("sans-serif", TypefaceStyle.Bold);
		public static readonly Typeface SansSerif = new Typeface ("sans-serif", TypefaceStyle.Normal);
		public static readonly Typeface Serif = new Typeface ("serif", TypefaceStyle.Normal);
		public static readonly Typeface Monospace = new Typeface ("monospace", TypefaceStyle.Normal);
		public static Typeface Create (string family, TypefaceStyle style) => new Typeface (family, style);
		public static Typeface Create (Typeface family, TypefaceStyle style) => new Typeface (family?.Family, style);
		public static Typeface DefaultFromStyle (TypefaceStyle style) => new Typeface ("sans-serif", style);
	}

	[Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
	public class ColorFilter : Java.Lang.Object
	{
		public ColorFilter () { }
		protected ColorFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
	public class Paint : Java.Lang.Object
	{
		public Paint () { }
		protected Paint (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Color Color { get; set; }
		public float TextSize { get; set; }
		public Typeface Typeface { get; set; }
		public bool UnderlineText { get; set; }
	}

	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public class Canvas : Java.Lang.Object
	{
		public Canvas () { }
		protected Canvas (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Android.Text
{
	[Register ("android/text/TextPaint", DoNotGenerateAcw = true)]
	public class TextPaint : Android.Graphics.Paint
	{
		public TextPaint () { }
		public int LinkColor { get; set; }
		public int [] DrawableState { get; set; }
	}
}
