using System.Collections.Generic;
using System.Linq;

namespace Events.Utils
{
    /// <summary>
    /// Screen titles set in the conference's advanced settings: feature "ScreenTitles", one
    /// component per screen ("Session", "Speaker", "Attendee"), its title in the "title" key.
    /// </summary>
    public sealed class ScreenTitles
    {
        private const string FeatureName = "ScreenTitles";
        private const string TitleKey = "title";

        private readonly IReadOnlyCollection<AdvancedSetting> _advancedSettings;

        public ScreenTitles(IReadOnlyCollection<AdvancedSetting> advancedSettings)
        {
            _advancedSettings = advancedSettings;
        }

        /// <summary>
        /// A configured non-empty title wins over the default.
        /// </summary>
        public string Get(string screen, string defaultTitle)
        {
            var settings = _advancedSettings?
                .FirstOrDefault(s => FeatureName.Equals(s.Name))?
                .Settings?
                .FirstOrDefault(c => screen.Equals(c.Name))?
                .Settings;

            string title;
            return settings != null && settings.TryGetValue(TitleKey, out title) && !string.IsNullOrEmpty(title)
                ? title
                : defaultTitle;
        }
    }
}
