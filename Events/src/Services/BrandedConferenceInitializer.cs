/*
 * Startup initializer for the branded application, which opens a single conference defined by
 * bundled settings and prepares its databases. OnStartupInitialization runs its steps in this
 * order: global and client databases, conference setup, extraction and migration of the conference
 * database, rating service start, id storage, and finally the sync client. Every step after
 * SetupConference depends on the conference it opens. Extraction is versioned by the build number
 * stored in preferences, so a newer build replaces the copy on the device. OnApplicationUpdated
 * separately re-extracts the global store.
 */
using Events.AppSettings;
using Events.Components;
using Events.DAL;
using Events.DAL.Migrations;
using Events.EVResource;
using Events.IOC;
using Events.Utils;
using Events.Conference;
using Events.Logging;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Events.Domain;
using Events.PlatformBridge;
using Events.Services.MobileServiceSync;
using Events.Services.Localization;
using System.IO;
using System.Collections.Immutable;

namespace Events.Services
{
	[Implementation(SupportedApplications = new [] { ApplicationKind.Branded }, Scope = Scope.Prototype)]
	internal sealed class BrandedConferenceInitializer: BaseConfInitializer, IConferenceInitializer
	{
		// Preference keys holding the build version whose bundled copy was last extracted. A value
		// of 0 means nothing has been extracted yet.
		private const string KeyDatabaseVersion = "BrandedConferenceInitializer#dbVersion";
		private const string KeySyncStoreVersion = "BrandedConferenceInitializer#sync_store";

		private readonly IConferenceManager _conferenceManager;
		private readonly IMvxFileStore _fileStore;
		private readonly ILogger _logger;
		private readonly IBuildInfo _buildInfoProvider;
		private readonly IDatabaseProvider _databaseProvider;
		private readonly IMvxSqliteConnectionFactory _connectionFactory;
		private readonly IPreferences _preferences;
		private readonly IMobileServiceSyncClient _mobileServiceSyncClient;
		private readonly IPlatformPathProvider _pathProvider;

		public BrandedConferenceInitializer(IConferenceManager conferenceManager,
			IBuildInfo buildInfo,
			IMvxSqliteConnectionFactory connectionFactory,
			IMvxFileStore fileStore,
			IDatabaseProvider databaseProvider,
			IPreferences preferences,
			IMobileServiceSyncClient mobileServiceSyncClient,
			IAttendeesSyncService attendeeSyncService,
			IPlatformPathProvider pathProvider)
			:base(preferences, buildInfo)
		{
			_conferenceManager = conferenceManager;
			_connectionFactory = connectionFactory;
			_fileStore = fileStore;
			// The logger is created here rather than injected.
			_logger = LoggerFactory.Create(this);
			_databaseProvider = databaseProvider;
			_buildInfoProvider = buildInfo;
			_preferences = preferences;
			_mobileServiceSyncClient = mobileServiceSyncClient;
			_pathProvider = pathProvider;
		}

		protected override void OnStartupInitialization()
		{		
			_logger.Info("Initialize global database...");
			DatabaseInitializer.Instance.InitializeGlobalDB(_connectionFactory, _databaseProvider);
			_logger.Info("Initializing conference database and services...");
			SetupConference();
			ExtractEventDataStore();
			ResolveConferenceRegisteredServices();

			// Must run after SetupConference, because CurrentConference is only set when the
			// conference is opened.
			_conferenceManager.CurrentConference.IdStorage.Initialize();

			_mobileServiceSyncClient.EnsureInitialized();
			_logger.Info("Initialization completed!");
		}

		protected override Task Initialize(IConference conference)
		{
			// Completes at once with no per-conference work; all setup for this application
			// happens in OnStartupInitialization.
			return Task.FromResult<bool>(true);
		}

		private void SetupConference()
		{
			var resource = EVBundle.Instance.GetBundleResource("Settings.xml");

			var conference = Conference.Conference.CreateFromXml(resource);

			// The bundled Settings.xml is only the default. A conference.xml found in the
			// conference's own resources replaces it entirely; the two are not merged.
			var localResource = EVResources.GetResource(conference.Context).GetResource("conference.xml");
			if (localResource.Exists)
			{
				conference = Conference.Conference.CreateFromXml (localResource);
			}
			_conferenceManager.OpenConference(conference);
		}

		private void ExtractEventDataStore()
		{
			var databasePath = _databaseProvider.GetContentDatabasePath(_conferenceManager.CurrentConference.Context);
			var dbExtractedVersion = (int)_preferences.GetPreference(KeyDatabaseVersion, 0);
			var buildVersion = _buildInfoProvider.BuildVersion;
			// Re-extracts when the file is missing or was written by an older build. For example,
			// a stored 41 with build 42 deletes the file and recopies it, while a stored 42 keeps
			// the existing file and any data written into it.
			if (!_fileStore.Exists(databasePath) || dbExtractedVersion < buildVersion)
			{
				if (_fileStore.Exists(databasePath))
				{
					_fileStore.DeleteFile(databasePath);
				}

				var resource = BundleResource("default.db");
				// The conference root folder may not exist yet, so it is created before OpenWrite.
				_fileStore.EnsureFolderExists(_conferenceManager.CurrentConference.Context.Root);
				using (var inputStream = resource.Open())
				using (var outputStream = _fileStore.OpenWrite(databasePath))
				{
					inputStream.CopyTo(outputStream);
				}
				// The version is saved only after the copy finishes, so a copy that throws is
				// attempted again on the next start.
				_preferences.PutPreference(KeyDatabaseVersion, buildVersion);
				_logger.Debug("Database extracted from bundle");
			}

			// Migration runs on every start, including over a freshly extracted file, which brings
			// it to the current conference schema.
			DatabaseInitializer.Instance.InitializeConferenceDB(_conferenceManager.CurrentConference.Context, _connectionFactory, _databaseProvider);
			_logger.Info("Database initialized");
		}

		protected override void OnApplicationUpdated()
		{
			ExtractGlobalDataStore();
		}

		private void ExtractGlobalDataStore()
		{
			// Unlike the conference database, a missing file alone does not trigger extraction;
			// only an older stored version does. The path is the same content database for
			// App.Context that InitializeGlobalDB opens.
			var dbExtractedVersion = (int)_preferences.GetPreference(KeySyncStoreVersion, 0);
			var buildVersion = _buildInfoProvider.BuildVersion;
			if (dbExtractedVersion < buildVersion)
			{
				var databasePath = _databaseProvider.GetContentDatabasePath(App.Context);
				if (_fileStore.Exists(databasePath))
				{
					_fileStore.DeleteFile(databasePath);
				}

				var resource = BundleResource("global.db");

				using (var inputStream = resource.Open())
				using (var outputStream = _fileStore.OpenWrite(databasePath))
				{
					inputStream.CopyTo(outputStream);
				}
				_preferences.PutPreference(KeySyncStoreVersion, buildVersion);
				_logger.Info("Mobile services local store extracted from bundle");
			}
		}

		private IResource BundleResource (string name)
		{
			var resource = EVBundle.Instance.GetBundleResource(name);
			// Tries the bundle root first and then ConferenceData/, for example "default.db" and
			// then "ConferenceData/default.db". The second lookup is returned whether or not it
			// exists.
			return resource.Exists ? resource : EVBundle.Instance.GetBundleResource(string.Format("ConferenceData/{0}", name));
		}

		private void ResolveConferenceRegisteredServices()
		{
			// The returned task is not awaited, so startup continues while the rating service
			// starts.
			Mvx.Resolve<IRatingService>().StartAsync();
		}
	}
}
