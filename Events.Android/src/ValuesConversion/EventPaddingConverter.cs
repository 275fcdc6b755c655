/*
 * Binding converter that ignores its bool and always returns middleEventPadding, 12 dp, in pixels.
 */
using System;
using System.Globalization;

using Events.Android.Services;

using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
	public sealed class EventPaddingConverter : MvxValueConverter<bool, int>
	{
		private const float cornerEventPadding = 4f;

		private const float middleEventPadding = 12f;

		protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			var calculator = DimensionCalculator.Instance;
			// Example: at a display density of 2.0 the result is 24 px.
			return (int)calculator.PixelsFromDP(middleEventPadding);
		}
	}
}
