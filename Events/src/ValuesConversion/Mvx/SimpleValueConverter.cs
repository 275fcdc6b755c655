/*
 * Adapts a SimpleConvert delegate into a typed MvvmCross converter. Only the value reaches the
 * delegate, and target type, parameter and culture are ignored.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion.Mvx
{
	public sealed class SimpleValueConverter<TFrom, TTo> : MvxValueConverter<TFrom, TTo>
	{
		private readonly SimpleConvert<TFrom, TTo> _convert;

		public SimpleValueConverter(SimpleConvert<TFrom, TTo> convert)
		{
			_convert = convert;
		}

		protected override TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
		{
			return _convert(value);
		}
	}
}
