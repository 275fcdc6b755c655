/*
 * Binding converter that joins a list of location strings for display, one per line, with a comma
 * ending every line but the last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    public sealed class ReportLocationsConverter : MvxValueConverter<List<string>, string>
    {
        protected override string Convert(List<string> value, Type targetType, object parameter, CultureInfo culture)
        {
            string text;
            // Null and empty lists give an empty string. Example: ["A", "B"] gives "A,\nB", and a
            // single item is returned unchanged.
            if (value == null || (value.Count == 0))
            {
                text = String.Empty;
            }
            else if (value.Count == 1)
            {
                text = value.First();
            }
            else
            {
                text = string.Join(",\n", value);
            }

            return text;
        }
    }
}
