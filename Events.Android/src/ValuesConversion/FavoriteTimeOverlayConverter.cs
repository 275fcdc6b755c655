/*
 * Binding converter that maps true to full opacity and false to an alpha of 0.7.
 */
using System;
using System.Globalization;

using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
	public sealed class FavoriteTimeOverlayConverter : MvxValueConverter<bool, float>
	{
		private const float alphaForOverlayTime = 0.7f;

		protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return value ? 1 : alphaForOverlayTime;
		}
	}
}
