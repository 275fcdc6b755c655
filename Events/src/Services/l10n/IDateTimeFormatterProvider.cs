/*
 * Picks a date-time formatter for a format kind and a culture.
 */
using System.Globalization;

namespace Events.Services.l10n
{
    public interface IDateTimeFormatterProvider
    {
        IDateTimeFormatter GetFormatter(DateTimeFormatKind kind, CultureInfo cultureInfo);
    }
}
