// Stand-in for Mono.Android's Android.Graphics: colours, typefaces and drawing surfaces (nothing is drawn).
using System;
using System.Globalization;
using Android.Runtime;

namespace Android.Graphics
{
	/// <summary>
	/// Colours carry real ARGB and HSV arithmetic, while typefaces only record the family and style
	/// they are built with and load no font file or asset.
	/// </summary>
	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public struct Color
	{
		int argb;
		public Color (int argb) { this.argb = argb; }
		public Color (int r, int g, int b) : this (255, r, g, b) { }
		public Color (int a, int r, int g, int b) { argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }
		public byte A { get => (byte) (argb >> 24); set => argb = (argb & 0x00FFFFFF) | value << 24; }
		public byte R { get => (byte) (argb >> 16); set => argb = (int) ((uint) argb & 0xFF00FFFF) | value << 16; }
		public byte G { get => (byte) (argb >> 8); set => argb = (int) ((uint) argb & 0xFFFF00FF) | value << 8; }
		public byte B { get => (byte) argb; set => argb = (int) ((uint) argb & 0xFFFFFF00) | value; }
		public int ToArgb () => argb;
		public static Color Argb (int a, int r, int g, int b) => new Color (a, r, g, b);
		public static Color Rgb (int r, int g, int b) => new Color (r, g, b);
		public static int GetAlphaComponent (int color) => (color >> 24) & 255;
		public static int GetRedComponent (int color) => (color >> 16) & 255;
		public static int GetGreenComponent (int color) => (color >> 8) & 255;
		public static int GetBlueComponent (int color) => color & 255;
		/// <summary>
		/// Accepts only #RRGGBB and #AARRGGBB and throws System.ArgumentException otherwise;
		/// Android also accepts colour names such as "red" and throws IllegalArgumentException for
		/// unknown input.
		/// </summary>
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
		public static void ColorToHSV (Color color, float [] hsv) => RGBToHSV (color.R, color.G, color.B, hsv);
		public static void RGBToHSV (int red, int green, int blue, float [] hsv)
		{
			float r = red / 255f, g = green / 255f, b = blue / 255f;
			float max = Math.Max (r, Math.Max (g, b)), min = Math.Min (r, Math.Min (g, b)), d = max - min;
			float h = d == 0 ? 0 : max == r ? 60 * (((g - b) / d) % 6) : max == g ? 60 * ((b - r) / d + 2) : 60 * ((r - g) / d + 4);
			hsv [0] = h < 0 ? h + 360 : h;
			hsv [1] = max == 0 ? 0 : d / max;
			hsv [2] = max;
		}
		public static Color HSVToColor (float [] hsv) => HSVToColor (255, hsv);
		public static Color HSVToColor (int alpha, float [] hsv)
		{
			float h = ((hsv [0] % 360) + 360) % 360, s = Math.Max (0, Math.Min (1, hsv [1])), v = Math.Max (0, Math.Min (1, hsv [2]));
			float c = v * s, x = c * (1 - Math.Abs ((h / 60) % 2 - 1)), m = v - c;
			float r, g, b;
			if (h < 60) { r = c; g = x; b = 0; } else if (h < 120) { r = x; g = c; b = 0; } else if (h < 180) { r = 0; g = c; b = x; }
			else if (h < 240) { r = 0; g = x; b = c; } else if (h < 300) { r = x; g = 0; b = c; } else { r = c; g = 0; b = x; }
			return new Color (alpha, (int) Math.Round ((r + m) * 255), (int) Math.Round ((g + m) * 255), (int) Math.Round ((b + m) * 255));
		}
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
		/// <summary>
		/// Reads nothing from the asset manager and never fails for a missing asset, unlike
		/// Android; the path simply becomes the family name.
		/// </summary>
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path) => new Typeface (path, TypefaceStyle.Normal);
		public static Typeface CreateFromFile (string path) => new Typeface (path, TypefaceStyle.Normal);
	}

	[Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
	public class ColorFilter : Java.Lang.Object
	{
		public ColorFilter () { }
		protected ColorFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Android.Text
{
	[Register ("android/text/TextPaint", DoNotGenerateAcw = true)]
	public class TextPaint : Android.Graphics.Paint
	{
		public TextPaint () { }
		public TextPaint (Android.Graphics.PaintFlags flags) : base (flags) { }
		public TextPaint (Android.Graphics.Paint p) : base (p) { }
		protected TextPaint (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public int LinkColor { get; set; }
		public int BgColor { get; set; }
		public int BaselineShift { get; set; }
		public int [] DrawableState { get; set; }
	}
}
