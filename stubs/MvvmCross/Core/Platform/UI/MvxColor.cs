// Stand-in for MvvmCross 4's portable colour (MvvmCross.Platform.UI): MvxColor, named colours, parsing from hex.
using System;
using System.Globalization;

namespace MvvmCross.Platform.UI
{
	public class MvxColor
	{
		public MvxColor(int red, int green, int blue, int alpha = 255)
		{
			R = red & 0xFF;
			G = green & 0xFF;
			B = blue & 0xFF;
			A = alpha & 0xFF;
		}

		public MvxColor(uint argb)
			: this((int)((argb >> 16) & 0xFF), (int)((argb >> 8) & 0xFF), (int)(argb & 0xFF), (int)(argb >> 24))
		{
		}

		public int R { get; private set; }
		public int G { get; private set; }
		public int B { get; private set; }
		public int A { get; private set; }

		public int ARGB
		{
			get { return (A << 24) | (R << 16) | (G << 8) | B; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
		}
	}

	/// <summary>
	/// Only three colours are defined here. MvvmCross's MvxColors has the whole set of named web
	/// colours.
	/// </summary>
	public static class MvxColors
	{
		public static MvxColor White
		{
			get { return new MvxColor(255, 255, 255); }
		}

		public static MvxColor Black
		{
			get { return new MvxColor(0, 0, 0); }
		}

		public static MvxColor Transparent
		{
			get { return new MvxColor(0, 0, 0, 0); }
		}
	}

	public static class MvxColorExtension
	{
		/// <summary>
		/// Reads "#RRGGBB", "#AARRGGBB", "#RGB" or "#ARGB", with or without the '#'.
		/// </summary>
		public static MvxColor ColorFromHexString(this string hex)
		{
			var digits = hex.Trim().TrimStart('#');
			if (digits.Length == 3 || digits.Length == 4)
			{
				var doubled = string.Empty;
				foreach (var digit in digits)
					doubled += new string(digit, 2);
				digits = doubled;
			}
			if (digits.Length == 6)
				digits = "FF" + digits;
			if (digits.Length != 8)
				throw new FormatException("Not a hex colour: " + hex);
			return new MvxColor(uint.Parse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}
	}
}
