/*
 * Stores the user's chosen culture in global preferences and applies it to the process.
 * ApplyCulture saves the culture, sets the string resources and the default thread cultures, then
 * publishes a CultureChangedMessage. The nested store reads and writes the culture by its name
 * under a single preference key.
 */
using System.Globalization;
using Events.AppSettings;
using Events.PlatformBridge;
using MvvmCross.Plugins.Messenger;

namespace Events.Services
{
    public sealed class CultureSelectionService : ICultureSelectionService, ICultureStore
    {
        /// <summary>
        /// Preference key under which the culture name, such as "en-US", is saved.
        /// </summary>
        private const string CultureKey = "languages.culture";

        private sealed class CultureStore
        {
            private readonly IPreferences _preferences;

            public CultureStore(IPreferences preferences)
            {
                _preferences = preferences;
            }

            public CultureInfo CultureInfo
            {
                get
                {
                    // A missing preference gives null; a saved name is turned back into a new
                    // CultureInfo on every read.
                    var preference = (string)_preferences.GetPreference(CultureKey);
                    return preference == null ? null : new CultureInfo(preference);
                }

                // Saves only value.Name, so a null value throws before anything is written.
                set { _preferences.PutPreference(CultureKey, value.Name); }
            }
        }

        private readonly IAppSettings _appSettings;
        private readonly IMvxMessenger _messenger;
        private readonly CultureStore _cultureStore;

        public CultureSelectionService(IGlobalPreferences globalPreferences, IMvxMessenger messenger, IAppSettings appSettings)
        {
            _appSettings = appSettings;
            _messenger = messenger;
            _cultureStore = new CultureStore(globalPreferences);
        }

        /// <summary>
        /// Persists first, so a null culture fails at the store and the process-wide culture is
        /// left unchanged.
        /// </summary>
        public void ApplyCulture(CultureInfo cultureInfo)
        {
            _cultureStore.CultureInfo = cultureInfo;

            Strings.Culture = cultureInfo;
            // Only the defaults for new threads are set; threads already running keep their
            // culture.
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;

            var message = new CultureChangedMessage(this, cultureInfo);
            _messenger.Publish(message);
        }

        public bool IsCultureDetermined
        {
            // When language selection is disabled the culture counts as determined even if none
            // was stored.
            get { return !_appSettings.LanguageSelectionEnabled || _cultureStore.CultureInfo != null; }
        }

        public CultureInfo CultureInfo
        {
            get { return _cultureStore.CultureInfo; }
        }
    }
}
