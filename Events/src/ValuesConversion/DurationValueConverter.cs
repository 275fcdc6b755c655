/*
 * Formats a TimeSpan as whole minutes under an hour, or as hours and remaining minutes from 60 on;
 * e.g. 95 minutes passes 1 and 35 to the localized format, and seconds are dropped.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion
{
    using Strings = Events.Strings;

    [ValueConverter("Duration")]
    public sealed class DurationValueConverter :
        MvxValueConverter<TimeSpan, string>
    {
        protected override string Convert(TimeSpan value, Type targetType, object parameter, CultureInfo culture)
        {
            var totalMinutes = (int)value.TotalMinutes;
            var duration = totalMinutes >= 60
                ? string.Format(Strings.EventEntity_DurationFormatHoursMinutes, totalMinutes / 60, totalMinutes % 60)
                : string.Format(Strings.EventEntity_DurationFormatMinutes, totalMinutes);
            return duration.Trim();
        }
    }
}
