/*
 * Prepares global state at startup and each conference when it is opened. Startup ensures the
 * mobile sync client and the global database are initialized. Initialize runs its steps in
 * sequence inside a separate task: it creates the conference folder, drops UpdateInfo once per
 * newer build, initializes the conference database, replaces per-conference singletons, starts the
 * rating service and initializes the id storage. An exception in any step faults the returned task
 * and skips the steps after it.
 */
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.Sqlite;
using SQLite;
using System;
using System.Threading.Tasks;
using Events.AppSettings;
using Events.Conference;
using Events.DAL;
using Events.IOC;
using Events.Logging;
using Events.PlatformBridge;
using Events.Services.MobileServiceSync;
using Events.Services.Schedule;

namespace Events.Services
{
    [Implementation(Scope = Scope.Prototype, SupportedApplications = new[]
    {
        ApplicationKind.Browser, ApplicationKind.Preview, ApplicationKind.MultiEvent, ApplicationKind.AuthorizedAccess
    })]
    internal sealed class ConferenceInitializer : BaseConfInitializer, IConferenceInitializer
    {
        private const string KeyConferenceContentVersion = nameof(ConferenceInitializer) + "#conferenceContentVersion";

        private readonly IMvxFileStore _fileStore;
        private readonly IMvxSqliteConnectionFactory _connectionFactory;
        private readonly IDatabaseProvider _databaseProvider;
        private readonly IMobileServiceSyncClient _mobileServiceSyncClient;
        private readonly ILogger _logger;
        private readonly IPlatformPathProvider _pathProvider;

        public ConferenceInitializer(IMvxSqliteConnectionFactory connectionFactory, IDatabaseProvider databaseProvider,
            IMvxFileStore fileStore, IMobileServiceSyncClient mobileServiceSyncClient, ILogger logger, IBuildInfo buildInfo, IPreferences preferences,
            IPlatformPathProvider pathProvider)
            : base(preferences, buildInfo)
        {
            _connectionFactory = connectionFactory;
            _databaseProvider = databaseProvider;
            _fileStore = fileStore;
            _mobileServiceSyncClient = mobileServiceSyncClient;
            _logger = logger;
            _pathProvider = pathProvider;
        }
        
        #region BaseConfInitializer
        protected override void OnStartupInitialization()
        {
            _mobileServiceSyncClient.EnsureInitialized();
            DatabaseInitializer.Instance.InitializeGlobalDB(_connectionFactory, _databaseProvider);
        }

        protected override Task Initialize(IConference conference)
        {
            var conf = conference;
            // The caller gets the task back, and failures surface through it rather than as
            // exceptions thrown here.
            var task = Task.Factory.StartNew(() =>
            {
                _logger.Info("INIT: Initializing conference...");

                InitFS(conf.Context);
                _logger.Info("INIT: FileSystem                  [OK]");

                // This check runs before InitDB, so UpdateInfo is already dropped when the
                // conference database is initialized.
                CheckContentVersion(conf);
                _logger.Info("INIT: Content version check       [OK]");

                InitDB(conf.Context);
                _logger.Info("INIT: Database                    [OK]");

                ResetConferenceSingletons();
                _logger.Info("INIT: Caches                      [OK]");

                ResolveConferenceRegisteredServices();
                _logger.Info("INIT: Resolve services            [OK]");

                conf.IdStorage.Initialize();
                _logger.Info("INIT: IdStorage Initialized       [OK]");

                _logger.Info("INIT: Initialization completed!");
            });
            return task;
        }
        #endregion

        private void CheckContentVersion(IConference conference)
        {
            // Uses the conference's own preference store, so each conference is tracked apart from
            // the app-wide key in the base class. A new conference reads 0, drops the table (IF
            // EXISTS tolerates its absence) and stores the build.
            if ((int) conference.PreferencesStore.GetPreference(KeyConferenceContentVersion, 0) < _buildInfo.BuildVersion)
            {
                DropUpdateInfo(conference);
                conference.PreferencesStore.PutPreference(KeyConferenceContentVersion, _buildInfo.BuildVersion);
            }
        }

        private void DropUpdateInfo(IConference conference)
        {
            using (var conn = _connectionFactory.GetConnection(_databaseProvider.GetContentDatabasePath(conference.Context), true))
            {
                // On failure the transaction is rolled back and the exception is rethrown, so the
                // version below isn't saved and the drop is retried on the next Initialize.
                conn.BeginTransaction();
                try
                {
                    conn.Execute("DROP TABLE IF EXISTS UpdateInfo");
                    conn.Commit();
                }
                catch (Exception)
                {
                    conn.Rollback();
                    throw;
                }
            }
        }

        private void InitFS(ConferenceContext context)
        {
            _fileStore.EnsureFolderExists(context.Root);
        }

        private void InitDB(ConferenceContext context)
        {
            DatabaseInitializer.Instance.InitializeConferenceDB(context, _connectionFactory, _databaseProvider);
        }

        private void ResetConferenceSingletons()
        {
            // Registers a new IdentityMap built by the container, which replaces the one left from
            // the previous conference.
            Mvx.RegisterSingleton<IIdentityMap>(Mvx.IocConstruct<IdentityMap>());
            Mvx.Resolve<IScheduleCalculatorService>().Reset();
        }

        private void ResolveConferenceRegisteredServices()
        {
            // The returned task is not awaited, so rating start-up failures don't fault the
            // initialization task.
            Mvx.Resolve<IRatingService>().StartAsync();
        }
    }
}
