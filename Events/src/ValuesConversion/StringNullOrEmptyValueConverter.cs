/*
 * Bound as StringNullOrEmpty, this gives true for a null or empty string, and false for
 * whitespace-only text.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion
{
	[ValueConverter("StringNullOrEmpty")]
	public sealed class StringNullOrEmptyValueConverter : MvxValueConverter<string, bool>
	{
		protected override bool Convert(string value, Type targetType, object parameter, CultureInfo culture)
		{
			return string.IsNullOrEmpty(value);
		}
	}
}
