using System;
using System.Globalization;

namespace Events.Utils
{
    /// <summary>
    /// Date and time texts in the current culture.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Like '9:15 AM'.
        /// </summary>
        public static string ToShortTime(this DateTime dateTime)
        {
            return dateTime.ToString("t", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Like 'June 15'.
        /// </summary>
        public static string ToMonthAndDay(this DateTime dateTime)
        {
            return dateTime.ToString("M", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Like 'Wednesday, June 15'.
        /// </summary>
        public static string ToDayOfWeekDayAndMonth(this DateTime dateTime)
        {
            return dateTime.ToString("dddd", CultureInfo.CurrentCulture) + ", " + dateTime.ToMonthAndDay();
        }

        /// <summary>
        /// Like 'Wed 9:15 AM'.
        /// </summary>
        public static string ToDayOfWeekAndTime(this DateTime dateTime)
        {
            return dateTime.ToString("ddd", CultureInfo.CurrentCulture) + " " + dateTime.ToShortTime();
        }
    }
}
