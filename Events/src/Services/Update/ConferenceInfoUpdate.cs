/*
 * Update read from ConferenceInfo.json; applying it only records the data's version, as ticks, in
 * preferences under GlobalVersionKey. It changes no session data and supplies no resource loader.
 */
using System;
using Events.DAL.Repository;
using Events.Domain;
using Events.IOC;
using Events.PlatformBridge;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;

namespace Events.Services.Update
{
	[Update("ConferenceInfo.json")]
	internal sealed class ConferenceInfoUpdate : IUpdate
	{
		public const string GlobalVersionKey = "ConferenceInfoUpdate#version";
		private readonly ConferenceInfo _conferenceInfo;
        private readonly IPreferences _preferences;

		private ConferenceInfoUpdate(ConferenceInfo content)
		{
			_conferenceInfo = content;
            // IPreferences is resolved from the container when the update is built, so parsing
            // needs the container to be set up already.
            _preferences = Mvx.Resolve<IPreferences>();
		}

		[UpdateFromTxtFactoryMethod]
		public static ConferenceInfoUpdate FromJsonString(string json)
		{
			return new ConferenceInfoUpdate(ConferenceInfo.FromString(json));
		}

		public void Apply(IUnitOfWork session)
		{
		    // The session is unused; DataVersion is stored as its Ticks count, a long.
		    _preferences.PutPreference(GlobalVersionKey, _conferenceInfo.DataVersion.Ticks);
		}

		public bool CanUpdate
		{
			get { return true; }
		}

	    public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
	    {
	        return null;
	    }
	}
}
