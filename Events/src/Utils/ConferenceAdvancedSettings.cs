/*
 * Reads a conference's nested advanced settings to decide whether calculated session ratings are
 * on, treating missing or unparsable values as off.
 */
using System.Linq;
using Events.Conference;

namespace Events.Utils
{
    public sealed class ConferenceAdvancedSettings
    {
        private readonly IConferenceSettings _settings;

        public ConferenceAdvancedSettings(IConferenceSettings settings)
        {
            _settings = settings;
        }

        public bool CalculatedRatingEnabled
        {
            get
            {
                // Walks the "Sessions" group, its "CalculatedRating" entry, then the "enabled"
                // key; null-conditionals yield null when any level is absent.
                var calculatedRating = _settings.AdvancedSettings
                    .FirstOrDefault(s => "Sessions".Equals(s.Name))
                    ?.Settings
                    ?.FirstOrDefault(s => "CalculatedRating".Equals(s.Name))
                    ?.Settings
                    ?.Where(kv => "enabled".Equals(kv.Key))
                    ?.Select(kv => kv.Value)
                    ?.FirstOrDefault();

                bool boolValue;
                // TryParse accepts "true" or "false" in any case, so "yes" or "1" give false.
                if (calculatedRating == null || !bool.TryParse(calculatedRating, out boolValue))
                    boolValue = false;

                return boolValue;
            }
        }
    }
}
