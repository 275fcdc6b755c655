/*
 * Formats dates and names for tweet lists and adds LINQ-based sort helpers for lists.
 */
namespace Events
{
    #region usings

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Utils;

    #endregion

    public static class TwitterExt
    {
        #region methods

        /// <summary>
        /// Treats timestamp as UTC: its day of year is compared with UtcNow, then it is shifted by
        /// the local offset (Now minus UtcNow) before formatting. Yesterday gives a fixed string,
        /// today the short time, and other days month and day; at UTC+2 a timestamp of 10:00 today
        /// shows as 12:00.
        /// </summary>
        public static string ToTweetTime(this DateTime timestamp)
        {
            var utcTime = DateTime.UtcNow;
            var timespan = DateTime.Now - DateTime.UtcNow;
            var isToday = timestamp.DayOfYear == utcTime.DayOfYear;
            var isYestarday = !isToday && timestamp.DayOfYear == utcTime.DayOfYear - 1;

            if (isYestarday)
            {
                return Strings.Tweet_yesterday;
            }

            timestamp = timestamp.Add(timespan);

            if (isToday)
            {
                return timestamp.ToShortTime();
            }
            else
            {
                return timestamp.ToMonthAndDay();
            }
        }

        /// <summary>
        /// Names of up to 21 characters pass unchanged; longer ones keep their first 19 characters
        /// plus "...", so a 25-character name becomes 22 characters.
        /// </summary>
        public static string ToTweetName(this string name)
        {
            if (name == null)
            {
                return string.Empty;
            }
            if (name.Length <= 21)
            {
                return name;
            }
            var shortName = name.Substring(0, 19);
            return string.Format("{0}...", shortName);
        }

        /// <summary>
        /// Returns a new list sorted with the default comparer and leaves the source untouched;
        /// elements that cannot be compared make ToList throw.
        /// </summary>
        public static IList<Type> SortAscending<Type>(this IList<Type> list)
        {
            var sortedRecords = from e in list.Cast<Type>() orderby e select e;
            return sortedRecords.ToList();
        }

        public static IList<Type> SortDescending<Type>(this IList<Type> list)
        {
            var sortedRecords = from e in list.Cast<Type>() orderby e descending select e;
            return sortedRecords.ToList();
        }
        #endregion
    }
}
