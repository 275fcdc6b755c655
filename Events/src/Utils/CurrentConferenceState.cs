/*
 * Persists which conference is currently open, as an int preference. The value -1 means none is
 * open.
 */
using Events.PlatformBridge;

namespace Events.Utils
{
    public sealed class CurrentConferenceState
    {
        private const string KeyCurrentOpenedConferenceId = "CurrentConferenceState#CurrentOpenedConferenceId";
        /// <summary>
        /// Sentinel stored when no conference is open. Setting ConferenceId to -1 is the same as
        /// Clear.
        /// </summary>
        private const int NoConferenceValue = -1;

        private readonly IGlobalPreferences _prefs;

        public CurrentConferenceState (IGlobalPreferences prefs)
        {
            _prefs = prefs;
        }

        public int ConferenceId
        {
            // Reads -1 when nothing was ever stored.
            get { return (int)_prefs.GetPreference (KeyCurrentOpenedConferenceId, NoConferenceValue); }
            set { _prefs.PutPreference (KeyCurrentOpenedConferenceId, value); }
        }

        public bool IsOpened
        {
            // Compares with the sentinel, so any stored id other than -1, including 0, counts as
            // opened.
            get { return (int)_prefs.GetPreference (KeyCurrentOpenedConferenceId, NoConferenceValue) != NoConferenceValue; }
        }

        public void Clear ()
        {
            // Writes the sentinel rather than deleting the key, so later reads see -1.
            _prefs.PutPreference (KeyCurrentOpenedConferenceId, NoConferenceValue);
        }

        public override string ToString ()
        {
            return string.Format ("[CurrentConferenceState IsOpened={0} ConferenceId={1}]", IsOpened, ConferenceId);
        }
    }
}
