/*
 * Builds converter pipelines fluently. Each Then merges the current converter with the next one
 * into a ConverterMerge and returns a new chain, leaving this one unchanged. A plain delegate is
 * first wrapped as a SimpleValueConverter.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion.Mvx
{
	public sealed class MvxValueConverterChain<TFrom, TTo> : MvxValueConverter<TFrom, TTo>
	{
		private readonly MvxValueConverter<TFrom, TTo> _origin;

		public MvxValueConverterChain(MvxValueConverter<TFrom, TTo> origin)
		{
			_origin = origin;
		}

		public MvxValueConverterChain<TFrom, TNewTo> Then<TNewTo>(MvxValueConverter<TTo, TNewTo> nextConverter)
		{
			// For example, new chain(a).Then(b).Then(c) converts x as c(b(a(x))).
			return new MvxValueConverterChain<TFrom, TNewTo>(new ConverterMerge<TFrom, TTo, TNewTo>(_origin, nextConverter));
		}

		public MvxValueConverterChain<TFrom, TNewTo> Then<TNewTo>(SimpleConvert<TTo, TNewTo> next)
		{
			return Then(new SimpleValueConverter<TTo, TNewTo>(next));
		}

		protected override TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
		{
			return (TTo) _origin.Convert(value, targetType, parameter, culture);
		}
	}
}
