/*
 * Presents whatever conference the manager currently holds as an IConference. Code that keeps this
 * object therefore follows conference switches without needing a new instance. Every member
 * resolves the target through Origin at call time and forwards to it, and nothing is cached.
 */
namespace Events.Components
{
    using Events.Conference;
    using Events.DAL;
    using Events.IOC;
    using Events.PlatformBridge;
    using Events.Services.Login;

    [Implementation(Scope = Scope.Prototype)]
    internal sealed class CurrentConferenceProxy : IConference
    {
        private readonly IConferenceManager _conferenceManager;

        public CurrentConferenceProxy(IConferenceManager conferenceManager)
        {
            _conferenceManager = conferenceManager;
        }

        /// <summary>
        /// Origin is read anew on each access and no past conference is kept, so LoadSettings
        /// reaches the conference that is current at the moment of the call.
        /// </summary>
        private IConference Origin
        {
            get { return _conferenceManager.CurrentConference; }
        }

        public ConferenceContext Context
        {
            get { return Origin.Context; }
        }

        public int Id
        {
            get { return Origin.Id; }
        }

        public IdStorage IdStorage
        {
            get { return Origin.IdStorage; }
        }

        public IPreferences PreferencesStore
        {
            get { return Origin.PreferencesStore; }
        }

        public IConferenceSettings Settings
        {
            get { return Origin.Settings; }
        }

        public IUserInfo User
        {
            get { return Origin.User; }
        }

        public void LoadSettings(string xmlData)
        {
            Origin.LoadSettings(xmlData);
        }
    }
}
