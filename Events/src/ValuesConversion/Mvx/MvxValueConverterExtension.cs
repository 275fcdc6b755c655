/*
 * Lets an untyped IMvxValueConverter join typed converter chains. ToGeneric wraps it in an adapter
 * that forwards both Convert and ConvertBack and casts the object results.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion.Mvx
{
	public static class MvxValueConverterExtension
	{
		public static MvxValueConverter<TFrom, TTo> ToGeneric<TFrom, TTo>(this IMvxValueConverter self)
		{
			return new MvxValueConverterGenericWrap<TFrom, TTo>(self);
		}
	}

	internal sealed class MvxValueConverterGenericWrap<TFrom, TTo> : MvxValueConverter<TFrom, TTo>
	{
		private readonly IMvxValueConverter _origin;

		public MvxValueConverterGenericWrap(IMvxValueConverter origin)
		{
			_origin = origin;
		}

		protected override TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
		{
			// The cast throws if the result is not a TTo, or if it is null when TTo is a
			// non-nullable value type.
			return (TTo) _origin.Convert(value, targetType, parameter, culture);
		}

		protected override TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
		{
			return (TFrom) _origin.ConvertBack(value, targetType, parameter, culture);
		}
	}
}
