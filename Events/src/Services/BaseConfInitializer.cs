/*
 * Base conference initializer that runs an update hook once for each newer build. On startup it
 * compares the build version stored under a fixed preference key with the current build, where a
 * missing value reads as 0. A lower stored value triggers OnApplicationUpdated and then saves the
 * current build; OnStartupInitialization runs every time. Initialize passes straight through to
 * the subclass.
 */
using System.Threading.Tasks;
using Events.AppSettings;
using Events.Conference;
using Events.PlatformBridge;

namespace Events.Services
{
    abstract class BaseConfInitializer : IConferenceInitializer
    {
        private const string KeyVersion = nameof(BrandedConferenceInitializer) + "#version";

        private readonly IPreferences _preferences;
        protected readonly IBuildInfo _buildInfo;

        public BaseConfInitializer(IPreferences preferences, IBuildInfo buildInfo)
        {
            _buildInfo = buildInfo;
            _preferences = preferences;
        }

        #region IConferenceInitializer

        Task IConferenceInitializer.Initialize(IConference conference)
        {
            return Initialize(conference);
        }

        void IConferenceInitializer.InitializeOnStartup()
        {
            // With 41 stored and build 42, the hook runs once and 42 is saved, so the next start
            // skips it. The save comes after the hook, so if the hook throws it runs again on the
            // next start.
            if ((int)_preferences.GetPreference(KeyVersion, 0) < _buildInfo.BuildVersion)
            {
                OnApplicationUpdated();

                _preferences.PutPreference(KeyVersion, _buildInfo.BuildVersion);
            }
            OnStartupInitialization();
        }

        protected abstract Task Initialize(IConference conference);
        protected abstract void OnStartupInitialization();

        protected virtual void OnApplicationUpdated()
        {
        }

        #endregion
    }
}
