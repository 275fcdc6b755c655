/*
 * Formats dates with a given pattern and rewrites its hour letters to fit a 12- or 24-hour
 * preference. It acts as its own format provider, so DateTime.ToString takes the
 * DateTimeFormatInfo passed in rather than the current culture's.
 */
using System;
using System.Globalization;
using Events.PlatformBridge;

namespace Events.Services.l10n
{
    internal class DateTimeFormatter : IDateTimeFormatter, IFormatProvider
    {
        private readonly HourFormat _hourFormat;
        private readonly string _baseFormat;
        private readonly DateTimeFormatInfo _formatInfo;

        public DateTimeFormatter(string baseFormat, HourFormat hourFormat, DateTimeFormatInfo timeFormatInfo)
        {
            _baseFormat = baseFormat;
            _hourFormat = hourFormat;
            _formatInfo = timeFormatInfo;
        }

        string IDateTimeFormatter.Format(DateTime dateTime)
        {
            return dateTime.ToString(ReplaceHourHormat(_baseFormat), this);
        }

        object IFormatProvider.GetFormat(Type formatType)
        {
            // Only a request for exactly the held info's type gets it. Any other type gets null,
            // and formatting then falls back to the current culture.
            return _formatInfo.GetType().Equals(formatType) ? _formatInfo : null;
        }

        private string ReplaceHourHormat(string srcFormat)
        {
            string toReturn;
            switch (_hourFormat)
            {
                case HourFormat.H12:
                    // Every 'H' becomes 'h', including any inside literal text. For example,
                    // "HH:mm" becomes "hh:mm" and then "hh:mm tt" below.
                    toReturn = srcFormat.Replace('H', 'h');
                    // " tt" is added only when the pattern has an hour and the formatter is not
                    // told to ignore AM/PM.
                    if (toReturn.IndexOf('h') != -1 && !IgnoreAPPMPreference)
                    {
                        toReturn += " tt";
                    }
                    break;
                case HourFormat.H24:
                    // For example, "h:mm" becomes "H:mm".
                    toReturn = srcFormat.Replace('h', 'H');
                    break;
                default:
                    // Any other preference value leaves the pattern as it is.
                    toReturn = srcFormat;
                    break;
            }
            return toReturn;
        }

        public bool IgnoreAPPMPreference { get; set; }
    }
}
