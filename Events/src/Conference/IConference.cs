using Events.DAL;
using Events.PlatformBridge;
using Events.Services.Login;

namespace Events.Conference
{
    /// <summary>
    /// A conference handle: its id, its storage context and its settings.
    /// </summary>
    public interface IConference
    {
        int Id { get; }

        ConferenceContext Context { get; }

        IdStorage IdStorage { get; }

        /// <summary>
        /// Null until LoadSettings has run.
        /// </summary>
        IConferenceSettings Settings { get; }

        /// <summary>
        /// The signed-in user of this conference, or null.
        /// </summary>
        IUserInfo User { get; }

        IPreferences PreferencesStore { get; }

        void LoadSettings(string xmlData);
    }
}
