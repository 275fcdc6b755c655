/*
 * Binding converter registered as "ToUpper" that upper-cases a string with the current culture's
 * casing rules and returns null for null.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion
{
    [ValueConverter ("ToUpper")]
    public class ToUpperConverter: MvxValueConverter<string, string>
    {
        public ToUpperConverter()
        {
        }

        protected override string Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null ? null : value.ToUpper();
        }
    }
}
