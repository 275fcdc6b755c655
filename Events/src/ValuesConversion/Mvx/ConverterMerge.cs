/*
 * Composes two typed MvvmCross converters into one by feeding the first one's output into the
 * second. Both steps get the same target type, parameter and culture, and ConvertBack is not
 * overridden.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion.Mvx
{
	internal sealed class ConverterMerge<TFrom1, TTo1, TTo2> : MvxValueConverter<TFrom1, TTo2>
	{
		private readonly MvxValueConverter<TFrom1, TTo1> _first;
		private readonly MvxValueConverter<TTo1, TTo2> _second;

		public ConverterMerge(MvxValueConverter<TFrom1, TTo1> first, MvxValueConverter<TTo1, TTo2> second)
		{
			_first = first;
			_second = second;
		}

		protected override TTo2 Convert(TFrom1 value, Type targetType, object parameter, CultureInfo culture)
		{
			// The calls go through the object-typed interface method, hence the cast back to TTo2.
			return (TTo2) _second.Convert(_first.Convert(value, targetType, parameter, culture), targetType, parameter, culture);
		}
	}
}
