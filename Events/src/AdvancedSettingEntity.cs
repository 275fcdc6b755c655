/*
 * Maps a JSON object with a "feature" name and an "enabled" flag, and names three feature values
 * as constants.
 */
namespace Events
{
    using Newtonsoft.Json;

    public class AdvancedSettingEntity
    {
        public AdvancedSettingEntity()
	    {
	    }

        [JsonProperty("feature")]
	    public string Feature { get; set; }

        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        public const string PREMODERATION = "Premoderation";
        public const string QUESTIONS = "Questions";
        public const string RATING = "Rating";
    }
}
