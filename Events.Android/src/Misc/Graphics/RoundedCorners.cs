/*
 * Bit flags for the four corners. The combined members OR these together, so All equals 1|2|4|8 =
 * 15, and any corner can be tested with HasFlag.
 */
using System;

namespace Events.Android.Misc.Graphics
{
	[Flags]
	internal enum RoundedCorners
	{
		TopLeft = 1,
		TopRight = 2,
		BottomRight = 4,
		BottomLeft = 8,
		Top = TopLeft | TopRight,
		Bottom = BottomLeft | BottomRight,
		Left = TopLeft | BottomLeft,
		Right = TopRight | BottomRight,
		All = Top | Bottom
	}
}
