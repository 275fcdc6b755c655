/*
 * Estimates how many lines a string takes in a box of the given size, using StaticLayout.
 */
using System.Drawing;
using Android.Text;

namespace Events.Android.Utils
{
	static class TextUtils
	{
		public static int GetTextLineCount(string source, TextPaint paint, Size viewSize)
		{
			// Null, empty and one-character strings count as one line.
			if (source != null && source.Length > 1)
			{
				var length = source.Length;
				using (
					var layout = new StaticLayout(source, paint, viewSize.Width, Layout.Alignment.AlignNormal, 1f, 0f,
						false))
				{
					var layoutHeight = layout.Height;
					if (layoutHeight > viewSize.Height)
					{
						// Overflowing text is cut in proportion: 100 characters laid out 200 high
						// in a 50-high box keeps 25 characters, which are then laid out again.
						var stringLength =
							(int) (ToSingle(length)*(ToSingle(viewSize.Height)/ToSingle(layoutHeight)));
						// These make each recursion shorter yet never empty, so the recursion
						// ends.
						if (stringLength == length)
							stringLength--;
						if (stringLength == 0)
							stringLength++;
						var str = source.Substring(0, stringLength);
						return GetTextLineCount(str, paint, viewSize);
					}
					return layout.LineCount;
				}
			}
			return 1;
		}

		/// <summary>
		/// Widening to float keeps the ratio from integer division, which would otherwise round it
		/// down to zero.
		/// </summary>
		private static float ToSingle(int value)
		{
			return value;
		}
	}
}
