/*
 * Opens a conference and prefers a copy already on the device, downloading it otherwise.
 * OpenConference picks or builds the ConferenceEntity, tries OpenDownloadedConference unless an
 * update is forced, and otherwise calls DownloadAndOpenConference. Both paths hand the conference
 * to the manager, initialize it, wait for the schedule, start an update check and save the opened
 * id in global preferences. When a step fails, each path deletes the stored record and closes an
 * open conference; the stored-copy path then returns false, and the download path rethrows.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Events.PlatformBridge;
using Events.Core.PCL40;
using Events.DAL;
using Events.Data.DTO;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using Events.Logging;
using Events.Services;
using Events.Services.Schedule;
using Events.Services.Update;
using Events.Services.ServerConfig;
using MvvmCross.Plugins.Network.Reachability;
using MvvmCross.Platform;

namespace Events.Utils
{
    /// <summary>
    /// Build it with Create, which resolves the collaborators from the MvvmCross container, or pass
    /// them to the internal constructor.
    /// </summary>
    public sealed class OpenConferenceHelper
    {
        private readonly ILogger _logger;
        private readonly IConferenceAccessor _conferenceAccessor;
        private readonly IConferenceInitializer _conferenceInitializer;
        private readonly IConferenceManager _conferenceManager;
        private readonly IScheduleCalculatorService _scheduleCalulatorService;
        private readonly IUpdateService _updateService;
        private readonly IConferenceLoader _conferenceLoader;
        private readonly IMvxReachability _reachability;
        private readonly IConferenceLoaderTaskExecutor _loadTaskExecutor;
        private readonly IGlobalPreferences _globalPreferences;

        internal OpenConferenceHelper(
            ILogger logger,
            IConferenceAccessor conferenceAccessor,
            IConferenceInitializer conferenceInitializer,
            IConferenceManager conferenceManager,
            IScheduleCalculatorService scheduleCalulatorService,
            IUpdateService updateService,
            IConferenceLoader conferenceLoader,
            IMvxReachability reachability,
            IGlobalPreferences globalPreferences,
            IConferenceLoaderTaskExecutor loadTaskExecutor)
        {
            _logger = logger;
            _conferenceAccessor = conferenceAccessor;
            _conferenceInitializer = conferenceInitializer;
            _conferenceManager = conferenceManager;
            _scheduleCalulatorService = scheduleCalulatorService;
            _updateService = updateService;
            _conferenceLoader = conferenceLoader;
            _reachability = reachability;
            _loadTaskExecutor = loadTaskExecutor;
            _globalPreferences = globalPreferences;
        }

        /// <summary>
        /// Every dependency is resolved when Create is called, so all of them must already be
        /// registered by then.
        /// </summary>
        public static OpenConferenceHelper Create()
        {
            return new OpenConferenceHelper(
                LoggerFactory.Create<OpenConferenceHelper>(),
                Mvx.Resolve<IConferenceAccessor>(),
                Mvx.Resolve<IConferenceInitializer>(),
                Mvx.Resolve<IConferenceManager>(),
                Mvx.Resolve<IScheduleCalculatorService>(),
                Mvx.Resolve<IUpdateService>(),
                Mvx.Resolve<IConferenceLoader>(),
                Mvx.Resolve<IMvxReachability>(),
                Mvx.Resolve<IGlobalPreferences>(),
                Mvx.Resolve<IConferenceLoaderTaskExecutor>()
            );
        }

        /// <summary>
        /// Reads Schedule on a thread-pool thread and discards the value, so the getter's work runs
        /// off the caller's thread; awaiting the task waits for that read to finish.
        /// </summary>
        private Task EnsureScheduleCalculatedAsync() 
        {
            return Task.Run(() => 
                {
                    var ignored = _scheduleCalulatorService.Schedule;
                });
        }

        /// <summary>
        /// Returns void, so the update service's call is started but not awaited, and opening never
        /// waits for the check.
        /// </summary>
        private void CheckForUpdatesAsync()
        {
            _updateService.CheckForUpdatesAsync();
        }

        /// <summary>
        /// Attempt to open already downloaded conference.
        /// </summary>
        /// <param name="startupBundle">Startup bundle.</param>
        /// <returns>
        /// true, when conference is found and downloaded, so it can be initialized and opened.
        /// false, when conference data is not full (or not ever downloaded).
        /// If something goes wrong during conference opening, inner implementation will delete
        /// all data about this conference to provide warranty that opening next time will be done
        /// with no problems.
        /// </returns>
        public async Task<bool> OpenDownloadedConference(ConferenceStartupBundle startupBundle)
        {
            var conferenceId = startupBundle.ConferenceId;

            // Without a stored record there is nothing to read, so this returns false before the
            // try block and deletes nothing.
            var conferenceEntity = _conferenceAccessor.GetById(conferenceId);
            if (conferenceEntity == null)
            {
                return false;
            }
            try
            {
                // A null result returns false and, unlike an exception, keeps the stored record.
                var conference = await EVResources.ReadDownloadedConferenceAsync(startupBundle).ConfigureAwait(false);
                if (conference == null)
                {
                    return false;
                }

                _logger.Debug("Conference has already downloaded");

                _conferenceAccessor.UpdateLastOpenedTime(conference.Id);

                // The conference is handed to the manager, then initialized, and only then is the
                // schedule computed and the update check started; the download path follows the
                // same order.
                _conferenceManager.OpenConference(conference);
                await _conferenceInitializer.Initialize(conference).ConfigureAwait(false);
                await EnsureScheduleCalculatedAsync();
                CheckForUpdatesAsync();

                // The id is saved only after every step has succeeded, so a failed open never
                // records it.
                _globalPreferences.SetOpenedConferenceId(startupBundle.ConferenceId);
                _logger.Debug("OpenDownloadedConference complete");

                return true;
            }
            catch (Exception ex)
            {
                // delete all the data
                _logger.Debug("Some exception occured during loading cached conference: {0}", ex.Message);
                // Deleting the record means the next call finds none and returns false at once, so
                // the same data is not read again.
                _conferenceAccessor.DeleteConference(conferenceEntity);

                // Closing depends on this check because the exception may have been thrown before
                // the manager opened the conference.
                if (_conferenceManager.IsConferenceOpened)
                {
                    _conferenceManager.CloseConference();
                }

                return false;
            }
        }

        private async Task<bool> DownloadAndOpenConference(ConferenceStartupBundle startupBundle, ConferenceEntity conferenceEntity, CancellationToken cancellation)
        {
            // Cancelling the caller's token cancels this source through the registration, and only
            // this source's token reaches the loader; both are disposed when the block ends.
            using (var timeoutCancellation = new CancellationTokenSource())
            using (cancellation.Register(() => timeoutCancellation.Cancel()))
            {
                // The record comes first, since the conference's server settings are read from it.
                // It is removed again when the run fails, so an interrupted run is not taken as a
                // complete download.
                _conferenceAccessor.AddOrReplaceConference(conferenceEntity);
                try
                {
                    var conference = Conference.Conference.GetById(startupBundle.ConferenceId);
                    _conferenceManager.OpenConference(conference);
                    await _conferenceInitializer.Initialize(conference).ConfigureAwait(false);
                    // Downloads and applies the content, the conference settings among it.
                    await _conferenceLoader.LoadAsync(conference, timeoutCancellation.Token).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // Once cleanup is done, throw; passes the original exception, with its stack
                    // trace, out of OpenConference.
                    _conferenceAccessor.DeleteConference(conferenceEntity);
                    if (_conferenceManager.IsConferenceOpened)
                    {
                        _conferenceManager.CloseConference();
                    }
                    throw;
                }

                // Runs only after a successful load; an exception from here on skips the cleanup
                // above, so the record stays stored.
                await EnsureScheduleCalculatedAsync().ConfigureAwait(false);
                CheckForUpdatesAsync();

                _globalPreferences.SetOpenedConferenceId(startupBundle.ConferenceId);
            }

            return true;
        }

        /// <summary>
        /// Checks every 5 seconds whether the default server host is reachable, and stops and
        /// disposes its own timer once the token is cancelled.
        /// </summary>
        private void MonitorReachability(CancellationToken cancellationToken, Action onUnreachable)
        {
            const int delay = 5;
            bool state = true;

            // The variable is declared before it is assigned so the callback can refer to it and
            // stop the timer.
            PCLTimer timer = null;
            timer = new PCLTimer(o =>
            {
                // The token arrives as the timer's state object and is checked only when a tick
                // fires.
                if (((CancellationToken)o).IsCancellationRequested)
                {
                    timer.Change(Timeout.Infinite, Timeout.Infinite);
                    timer.Dispose();
                    return;
                }

                var host = ServerSettings.DefaultSettings.BaseUri.Host;
                var isReachable = _reachability.IsHostReachable(host);
                if (!isReachable)
                {
                    // A first failure only clears the flag. For example, fail, fail, fail calls
                    // onUnreachable on ticks two and three, while fail, ok, fail never calls it,
                    // because a success sets the flag again.
                    if (state)
                    {
                        state = false;
                        return;
                    }

                    onUnreachable.Invoke();
                }
                else
                {
                    state = true;
                }
            }, cancellationToken, TimeSpan.FromSeconds(delay), TimeSpan.FromSeconds(delay));
        }

        /// <summary>
        /// Opens the stored copy unless forceUpdate is set; otherwise, or when that fails,
        /// downloads and opens it. With a description, a new entity is built from the bundle.
        /// Without one, the stored entity is used, or one is built from the bundle alone.
        /// </summary>
        public async Task<ConferenceEntity> OpenConference(
            ConferenceStartupBundle startupBundle,
            ConferenceDescriptionEntity description,
            bool forceUpdate = false,
            CancellationToken cancellation = default(CancellationToken))
        {
            // With a description, a new entity is built even if one is stored; the download path
            // saves it through AddOrReplaceConference, while the stored-copy path returns it
            // without saving it.
            var conferenceEntity = description != null
                ? CreateConferenceEntity(startupBundle, description)
                : _conferenceAccessor.GetById(startupBundle.ConferenceId) ?? CreateConferenceEntity(startupBundle, null);
            
            // forceUpdate skips the stored copy, so even a complete download is fetched again.
            var opened = forceUpdate ? false : await OpenDownloadedConference(startupBundle).ConfigureAwait(false);

            // False also covers a stored copy that failed and was deleted, so the download starts
            // without the old record.
            if (!opened)
            {
                // Failures leave OpenConference as exceptions, and the result is ignored because
                // it is true whenever the call returns.
                await DownloadAndOpenConference(startupBundle, conferenceEntity, cancellation).ConfigureAwait(false);
            }

            return conferenceEntity;
        }

        /// <summary>
        /// IsPreview.Value throws InvalidOperationException when the bundle has no value; without a
        /// description, the icon and title stay null.
        /// </summary>
        private static ConferenceEntity CreateConferenceEntity(ConferenceStartupBundle startupBundle, ConferenceDescriptionEntity description)
        {
            return new ConferenceEntity
            {
                Id = startupBundle.ConferenceId,
                ServerMode = startupBundle.ServerMode,
                IsPreview = startupBundle.IsPreview.Value,
                OpenTimeUtc = DateTime.UtcNow,
                IconUrl = description == null ? null : description.Icon,
                Title = description == null ? null : description.Title,
            };
        }
    }
}
