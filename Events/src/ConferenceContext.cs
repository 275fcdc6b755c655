/*
 * Gives each conference one shared context that resolves its file root, server settings, content
 * directory and request credentials. Create caches contexts in a static dictionary keyed by
 * conference, so the same key always yields the same instance. ServerSettings is built lazily from
 * the stored conference record under a static lock. Content directory, base URL and credentials
 * are worked out again on every call from app settings, the conference accessor and the
 * conference's user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.IOC;
using Events.DAL.Accessors.Interface;
using Events.AppSettings;
using Events.Utils;
using Events.Services.ServerConfig;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;

namespace Events
{
	public sealed class ConferenceContext : EVContext
	{		
		private const string PublishedContentDir = "ru-RU";
		private const string PreviewContentDir = "ru-pp";

		private static readonly Dictionary<Conference.IConference, ConferenceContext> _instances = new Dictionary<Conference.IConference, ConferenceContext>();
		private static readonly object _serverSettingsLocker = new object();
        private static readonly object _updateUriLocker = new object();

        private readonly Conference.IConference _conference;
		private ServerSettings _serverSettings;
	    private Uri _updateUri;

        private ConferenceContext(Conference.IConference conference)
        {
            if (conference == null)
            {
                throw new ArgumentNullException("conference");
            }

			_conference = conference;
		}

		public static ConferenceContext Create (Conference.IConference conference)
		{
			ConferenceContext conferenceContext = null;
			// Double-checked lookup: the first TryGetValue skips the lock for conferences already
			// known, and the second, inside the lock, keeps two threads from both adding the same
			// key, which would make Add throw.
			if (!_instances.TryGetValue (conference, out conferenceContext)) {
				lock (_instances) {
					if (!_instances.TryGetValue (conference, out conferenceContext)) {
						conferenceContext = new ConferenceContext (conference);
						_instances.Add (conference, conferenceContext);
					}
				}
			}

			return conferenceContext;
		}

		public int ConferenceId { get { return _conference.Id; } }
		public override string Id { get { return ConferenceId.ToString(); } }
		public override string Root { get { return _fileStore.PathCombine(AppRoot, _conference.Id.ToString()); }}
		public Conference.IConference Conference { get { return _conference; } }
		public ServerSettings ServerSettings {
			get {
				if (_serverSettings == null) {
					lock (_serverSettingsLocker) {
						if (_serverSettings == null)
						{
							var conferenceEntity = Mvx.Resolve<IConferenceAccessor>().GetById(ConferenceId);
							// When the conference has no stored record the getter returns null
							// without caching anything, so a later call tries again once the
							// record exists.
							if (conferenceEntity == null) {
								return null;
							}
							_serverSettings = ServerSettings.Create (conferenceEntity.ServerMode);
						}
					}
				}
				return _serverSettings;
			}
		}
		public string ConferenceContentDir {
			get {
				var appSettings = Mvx.Resolve<IAppSettings> ();
				// Preview builds choose the directory per conference from its stored IsPreview
				// flag; all other builds follow the app-wide preview mode.
				if (appSettings.ApplicationKind == ApplicationKind.Preview) {
					var conferenceEntity = Mvx.Resolve<IConferenceAccessor>().GetById(ConferenceId);
					return  conferenceEntity.IsPreview? PreviewContentDir : PublishedContentDir;
				}

				return appSettings.IsPreviewMode? PreviewContentDir : PublishedContentDir;
			}
		}

		/// <summary>
		/// The root of the conference's server API, ending with a slash; null while the conference
		/// is not downloaded.
		/// </summary>
		public string BaseUrl { get { return ServerSettings?.BaseUri.AbsoluteUri; } }

		/// <summary>
		/// Signs the request as the conference's user, the way NetworkingUpdateLoader does; without
		/// a user PIN the request is left as it is.
		/// </summary>
		public void ApplyCredentialsTo(MvxRestRequest request)
		{
			string pinCode = _conference.User?.Pincode;
			if (string.IsNullOrEmpty(pinCode))
			{
				return;
			}
			// Only the part after the last dash is sent: PIN "12-3456" for conference 7 gives "PIN
			// 3456/7" and cookie "eventId=7;"; a PIN with no dash is sent whole.
			request.Headers["Authorization"] = $"PIN {pinCode.Split('-').Last()}/{ConferenceId}";
			request.Headers["Cookie"] = $"eventId={ConferenceId};";
		}


	}
}
