/*
 * Turns a colour string into a left-to-right two-stop gradient drawable: the start stop is the
 * colour darkened by a fifth of its HSV value, and the end stop is that start colour passed
 * through Blend_Deprecated.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Graphics.Drawables;
using Events.Android.Utils;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android. ValuesConversion
{
  [ValueConverter("BlendGradient")]
	internal sealed class BlendGradientValueConverter : MvxValueConverter<string, Drawable>
	{
		public BlendGradientValueConverter() { }

		protected override Drawable Convert(string value, Type targetType, object parameter, CultureInfo culture)
		{
			// No colour string means no drawable; a malformed string makes Color.ParseColor throw.
			if (string.IsNullOrEmpty(value))
				return null;

      var hsv = new float[3];
			Color.ColorToHSV(Color.ParseColor(value), hsv);
      // Keeps 80% of the brightness, so a value of 1.0 becomes 0.8.
      hsv[2] = hsv[2] - (hsv[2] * 0.2f);
      var startColor = Color.HSVToColor(hsv);
			var endColor = startColor.Blend_Deprecated();
			return new GradientDrawable(GradientDrawable.Orientation.LeftRight, new[] { startColor.ToArgb(), endColor.ToArgb() });
		}
	}
}
