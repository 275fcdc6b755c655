/*
 * Builds date formatters from patterns in a resource table, where each entry is named after a
 * format kind and looked up for the given culture. Each formatter gets the user's hour preference
 * and a DateTimeFormatInfo for that culture. That info is created once per culture, cached in a
 * static map that every provider instance shares, and changed to use capitalized day names and
 * fixed AM and PM designators.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Events.IOC;
using Events.PlatformBridge;
using Events.Utils;

namespace Events.Services.l10n
{
    [Implementation(Scope = Scope.Prototype)]
    internal sealed class DateTimeFormatterProvider : IDateTimeFormatterProvider
    {
        private const string FormatResourceName = "Events.Services.l10n.TimeFormats";
        private readonly IDateTimePreferences _dateTimePreferences;
        private readonly ResourceManager _resourceManager;

        public DateTimeFormatterProvider(IDateTimePreferences dateTimePreferences)
        {
            _dateTimePreferences = dateTimePreferences;
            _resourceManager = new ResourceManager(FormatResourceName, typeof (DateTimeFormatterProvider).GetTypeInfo().Assembly);
        }

        IDateTimeFormatter IDateTimeFormatterProvider.GetFormatter(DateTimeFormatKind kind, CultureInfo cultureInfo)
        {
            // The entry name is the enum member's name. For example, ScheduleEventTimeHack looks
            // up that exact key, using ResourceManager's fallback to parent cultures.
            string format = _resourceManager.GetString(kind.ToString(), cultureInfo);
            DateTimeFormatter formatter = new DateTimeFormatter(
                format, _dateTimePreferences.HourFormat, GetFormatInfo(cultureInfo));

            if (kind == DateTimeFormatKind.ScheduleEventTimeHack)
            {
                // For this kind, 12-hour times get lowercase hours but no " tt" suffix.
                formatter.IgnoreAPPMPreference = true;
            }

            return formatter;
        }

        /// <summary>
        /// The map is static, so the cache outlives any one provider.
        /// </summary>
        private static IDictionary<CultureInfo, DateTimeFormatInfo> _formatInfoByCultureMap = new Dictionary<CultureInfo, DateTimeFormatInfo>();

        private static DateTimeFormatInfo GetFormatInfo(CultureInfo culture)
        {
            DateTimeFormatInfo formatInfo;
            if (!_formatInfoByCultureMap.TryGetValue(culture, out formatInfo))
            {
                // create only if not already exist (atomic lock)
                lock (_formatInfoByCultureMap)
                {
                    // Checking again under the lock stops two threads from both creating an entry,
                    // since the second Add would throw on a duplicate key.
                    if (!_formatInfoByCultureMap.TryGetValue(culture, out formatInfo))
                    {
                        formatInfo = CreateNewFormatInfo(culture);
                        _formatInfoByCultureMap.Add(culture, formatInfo);
                    }
                }
            }

            return formatInfo;
        }

        private static DateTimeFormatInfo CreateNewFormatInfo(CultureInfo culture)
        {
            // Cloning gives a culture that is not read-only, so its format info can be edited
            // without changing the shared culture passed in.
            DateTimeFormatInfo formatInfo = DateTimeFormatInfo.GetInstance((CultureInfo) culture.Clone());
            // A read-only info is returned without the changes below.
            if (!formatInfo.IsReadOnly)
            {
                formatInfo.DayNames = formatInfo.DayNames.Select(StringsExt.Capitalize).ToArray();
                // Fixed designators make "tt" print AM or PM whatever the culture would use.
                formatInfo.AMDesignator = "AM";
                formatInfo.PMDesignator = "PM";
            }

            return formatInfo;
        }
    }
}
