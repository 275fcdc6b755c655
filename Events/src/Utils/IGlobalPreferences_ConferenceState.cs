/*
 * Extension methods that record in global preferences which conference is currently opened, under
 * one key. Reads use -1 as the default, so a missing key and a stored -1 both mean that no
 * conference is opened. ClearOpenedConferenceId deletes the key, after which GetOpenedConferenceId
 * returns -1 and IsAnyConferenceOpened returns false.
 */
using Events.PlatformBridge;

namespace Events.Utils
{
    public static class IGlobalPreferences_ConferenceState
    {
        const string KeyCurrentOpenedConferenceId = "IGlobalPreferences_ConferenceState#CurrentOpenedConferenceId";

        const int NoConferenceValue = -1;

        public static bool IsAnyConferenceOpened (this IGlobalPreferences preferences)
        {
            // The cast expects the value to have been stored as an int, as SetOpenedConferenceId
            // does.
            var openedConferenceId = (int)preferences.GetPreference (KeyCurrentOpenedConferenceId, NoConferenceValue);
            return openedConferenceId != NoConferenceValue;
        }
        
		public static int GetOpenedConferenceId(this IGlobalPreferences preferences)
		{
			var openedConferenceId = (int)preferences.GetPreference(KeyCurrentOpenedConferenceId, NoConferenceValue);
			return openedConferenceId;
		}

        /// <summary>
        /// Storing -1 here has the same effect on later reads as ClearOpenedConferenceId.
        /// </summary>
        public static void SetOpenedConferenceId (this IGlobalPreferences preferences, int conferenceId)
        {
            preferences.PutPreference (KeyCurrentOpenedConferenceId, conferenceId);
        }

        public static void ClearOpenedConferenceId(this IGlobalPreferences preferences)
        {
            preferences.DeletePreference (KeyCurrentOpenedConferenceId);
        }
    }
}
