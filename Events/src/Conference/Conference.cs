/*
 * Represents one conference identified by its numeric id, with a context and id storage created
 * from it when the object is built. GetById returns an instance whose Settings stay unset until
 * LoadSettings is called. CreateFromXml parses both the id and the full settings from the same
 * XML. User and PreferencesStore resolve their services from the IoC container on every read
 * rather than keeping them.
 */
using System.IO;
using System.Text;
using Events.AppSettings;
using Events.Components;
using Events.Components.Impl;
using Events.DAL;
using Events.DAL.Accessors;
using Events.EVResource;
using Events.PlatformBridge;
using Events.Services.Login;
using MvvmCross.Platform;

namespace Events.Conference
{
	public sealed class Conference : IConference
    {
        private readonly int _id;
        private readonly ConferenceContext _context;
        private readonly IdStorage _idStorage;

        private Conference(int conferenceId)
        {
            // _id is assigned before this instance is passed to ConferenceContext.Create, so the
            // id is already set during that call.
            _id = conferenceId;
            _context = ConferenceContext.Create(this);
            _idStorage = IdStorage.GetOrCreate(_context);
        }

        public static IConference GetById(int conferenceId)
        {
            // Each call builds a new instance; nothing is cached per id.
            return new Conference(conferenceId);
        }

        public static IConference CreateFromXml(IResource file)
        {
            // The resource is read whole as UTF-8 text, and both stream and reader are disposed
            // before the parsed conference is returned.
            using (var stream = file.Open())
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return CreateFromXml(reader.ReadToEnd());
            }
        }

        public static IConference CreateFromXml(string rawXml)
        {
            // The XML is parsed twice: once for the id the constructor needs, then in LoadSettings
            // for the settings.
            IConference conference = new Conference(new ConferenceParser().ParseId(rawXml));
            conference.LoadSettings(rawXml);
            return conference;
        }

        public int Id
        {
            get { return _id; }
        }

        public ConferenceContext Context
        {
            get { return _context; }
        }

        public IdStorage IdStorage
        {
            get { return _idStorage; }
        }

        public IConferenceSettings Settings { get; private set; }

        public IUserInfo User
        {
            get
            {
                var usersAccessor = Mvx.Resolve<IUsersAccessor>();
                return usersAccessor.FindUserInfo(Id);
            }
        }

        public IPreferences PreferencesStore
        {
            get {
                // The resolved preferences object must derive from AbstractPreferences; it is
                // switched to this conference's context before being returned.
                var preferences = (Mvx.Resolve<IPreferences>() as AbstractPreferences);
                preferences.SwitchContext(Context);
                return preferences;
            }
        }
        
		public void LoadSettings(string xmlData)
		{
			Settings = new ConferenceParser().Parse(xmlData);
		}
    }
}
