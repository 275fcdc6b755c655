/*
 * Holds named component settings: an AdvancedSetting groups a list of ComponentSetting entries,
 * each with its own string-to-string dictionary, plus constant names for sections and keys.
 */
namespace Events
{
    using System.Collections.Generic;

    public  class AdvancedSetting
    {
        public AdvancedSetting()
        {
        }

        public string Name { get; set; }
        public IList<ComponentSetting> Settings { get; set; }

        public const string QUESTIONS = "Questions";
        public const string SESSIONS = "Sessions";
        public const string SESSIONS_CalculatedRating = "CalculatedRating";
    }

    public class ComponentSetting
    {
        public ComponentSetting()
	    {
	    }

	    public string Name { get; set; }
	    /// <summary>
	    /// Values are untyped strings, so a flag stored here is text rather than a bool.
	    /// </summary>
	    public IDictionary<string, string> Settings { get; set; }

        public const string PREMODERATION = "Premoderation";
        public const string ENABLED = "enabled";
        public const string QUESTIONS = "Questions";
        public const string RATING = "Rating";
    }
}
