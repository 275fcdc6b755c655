using System;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Converters;

namespace Events.ValuesConversion
{
    /// <summary>
    /// A value of the current conference's advanced settings named "Feature.Component.key", e.g.
    /// "Questions.ReportButton.title"; the parameter is the value when the setting is absent or empty.
    /// </summary>
    [ValueConverter("AdvancedSetting")]
    public sealed class AdvancedSettingValueConverter :
        MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            var names = value.Split('.');
            var settings = MvvmCross.Platform.Mvx.Resolve<IConferenceManager>().CurrentConference?.Settings.AdvancedSettings?
                .FirstOrDefault(s => names[0].Equals(s.Name))?
                .Settings?
                .FirstOrDefault(c => names[1].Equals(c.Name))?
                .Settings;

            string setting;
            return settings != null && settings.TryGetValue(names[2], out setting) && !string.IsNullOrEmpty(setting)
                ? setting
                : parameter as string;
        }
    }
}
