/*
 * Key-value preference store: values go in as plain objects and come back wrapped in Preference,
 * by method, with a default, or by indexer; entries can be removed one at a time, by suffix or all
 * at once.
 */
namespace Events.PlatformBridge
{
    public interface IPreferences
    {
        void ClearPreferencesBySuffix(string suffix);

        void DeleteAllPreferences();

        void DeletePreference(string key);

        Preference GetPreference(string key);

        Preference GetPreference(string key, object defaultValue);

        void PutPreference(string key, object value);

        Preference this[string index]
        {
            get;
        }
    }
}
