/*
 * Update that parses conference settings from XML and keeps the raw text. Its parameterless Apply
 * opens the conference, saves the raw XML as conference.xml in that conference's resource folder
 * and loads the settings from it. The IUpdate overload that takes a session throws, so callers
 * must use the parameterless one.
 */
using System;
using Events.Conference;
using Events.DAL.Repository;
using Events.IOC;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;

namespace Events.Services.Update
{
    [Update("Settings.xml", false)]
    public class SettingsUpdate : IUpdate
    {
        private const string LTAG = "SettingsUpdate";

        public Events.Conference.IConference Conference { get; private set; }

        public const string ConferenceLocalFileName = "conference.xml";
		private string _rawConference;

		private SettingsUpdate(IConference conference, string rawConference)
		{
            Conference = conference;
		    _rawConference = rawConference;
		}

		#region IUpdate

		[UpdateFromTxtFactoryMethod]
		public static SettingsUpdate FromXmlString(string xml)
        {
            var conf = global::Events.Conference.Conference.CreateFromXml(xml);
            return new SettingsUpdate(conf, xml);
		}

        void IUpdate.Apply(IUnitOfWork session)
        {
            throw new NotImplementedException(
                "Use Apply() method instead.");
        }

        public void Apply()
        {
            Mvx.Resolve<IConferenceManager>().OpenConference(Conference);
            var path = EVResources.GetResource((EVContext)Conference.Context).GetFullPath(ConferenceLocalFileName);
            // Keeps everything before the last '/', so a/b/conference.xml gives a/b; a path with
            // no '/' makes LastIndexOf return -1 and Substring throw.
            var folderPart = path.Substring(0, path.LastIndexOf('/'));

            var fileStore = Mvx.Resolve<IMvxFileStore>();
            fileStore.EnsureFolderExists(folderPart);
            // The raw XML is written to disk before LoadSettings applies it.
            fileStore.WriteFile(path, _rawConference);
            Conference.LoadSettings(_rawConference);
        }

		public bool CanUpdate
		{
			get { return true; }
		}

	    public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
	    {
	        return null;
	    }

		#endregion

	}
}
