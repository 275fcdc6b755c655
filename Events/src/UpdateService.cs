/*
 * Downloads conference content updates, holds them until they are applied, and runs checks every
 * five minutes. CheckForUpdatesAsync and CheckForAttendeesUpdatesAsync each build a local async
 * routine and pass it to PerformUpdateWithTimerReschedulingAsync. That method stops the periodic
 * timer, runs the routine under a fresh cancellation source, and restarts the timer unless the run
 * was cancelled. A content run stores its result in _pendingUpdate together with the id of the
 * conference it was downloaded for, and ApplyUpdate applies it only while that same conference is
 * still open. _updateCancellationSource marks a run in progress, _updateFinishedEvent lets callers
 * await the end of a run, and a culture change cancels any run and starts a new check.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Events.AppSettings;
using Events.Backend.DataStructures;
using Events.Conference;
using Events.Core.PCL40;
using Events.DAL.Accessors.Interface;
using Events.IOC;
using Events.Logging;
using Events.PlatformBridge;
using Events.Services;
using Events.Services.Alert;
using Events.Services.Localization;
using Events.Services.Update;
using Events.Services.Update.Behavior;
using Events.Services.Update.Transport;
using Events.Utils;
using Events.Utils.Messaging;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Nito.AsyncEx;
using EventArgs = System.EventArgs;

namespace Events
{
    [Implementation(Lazy = true, Scope = Scope.Singleton)]
    public class UpdateService : IUpdateService
    {
        /// <summary>
        /// Key in the conference PreferencesStore holding the last content locale the server
        /// reported; UpdateLocaleIfNeeded compares each new locale against it.
        /// </summary>
        private const string CurrentContentLanguage = "CurrentContentLanguage";

        private readonly IConferenceManager _conferenceManager;
        private readonly ICultureInfoProvider _cultureInfoProvider;
        private readonly IUpdateStrategyFactory _updateStrategyFactory;
        private readonly INetworkIndicator _networkIndicator;
        private readonly IConferenceAccessor _conferenceAccessor;

        private readonly ILogger _logger;
        private readonly IAppSettings _appSettings;

        /// <summary>
        /// Makes ApplyUpdate's conference check, apply and clearing of _pendingUpdate one step.
        /// </summary>
        private readonly object _lockObject = new object();
        /// <summary>
        /// Constructed in the set state, so CancelUpdatesIfNeededAsync completes at once when no
        /// run has ever started; each run resets it at the start and sets it at the end.
        /// </summary>
        private readonly AsyncManualResetEvent _updateFinishedEvent;

        /// <summary>
        /// Null while periodic updates are stopped; _timerLock orders the async void start and stop
        /// calls, which can otherwise interleave.
        /// </summary>
        private PCLTimer _periodicUpdatesTimer;
        private readonly AsyncLock _timerLock = new AsyncLock();

        private MvxSubscriptionToken _cultureChangedSubscription;
        /// <summary>
        /// Conference the held update belongs to; ApplyUpdate discards the update when the open
        /// conference has another id.
        /// </summary>
        private int _downloadedConferenceId;
        private IDownloadedUpdate _pendingUpdate;
        /// <summary>
        /// Non-null while a run is in progress, and both check methods return early while it is
        /// set.
        /// </summary>
        private CancellationTokenSource _updateCancellationSource;

        public UpdateService(IConferenceManager conferenceManager, ICultureInfoProvider cultureInfoProvider,
            IUpdateStrategyFactory updateStrategyFactory, ILogger logger, IAppSettings appSettings, IConferenceAccessor conferenceAccessor,
            INetworkIndicator networkIndicator = null)
        {
            _conferenceManager = conferenceManager;
            _cultureInfoProvider = cultureInfoProvider;
            _updateStrategyFactory = updateStrategyFactory;
            _logger = logger;
            _appSettings = appSettings;
            _networkIndicator = networkIndicator;
            _conferenceAccessor = conferenceAccessor;

            // The argument true creates the event already signalled.
            _updateFinishedEvent = new AsyncManualResetEvent(true);

            // The returned token is kept in a field because an MvvmCross messenger subscription
            // lasts only while its token is referenced.
            SubscribeToCultureChangedEvent();
        }

        /// <summary>
        /// Returns before any work is done; the run continues in the background, and the conference
        /// is captured now, so a run keeps working on it even if another conference is opened
        /// meanwhile.
        /// </summary>
        public void CheckForUpdatesAsync()
        {
            _logger.Debug("Checking for updates...");

            var conference = _conferenceManager.CurrentConference;

            if (_updateCancellationSource != null || !_conferenceManager.IsConferenceOpened)
            {
                _logger.Debug("Cancelling update... _updateCancellationSource = {0}, _conferenceManager.IsConferenceOpened = {1}",
                    _updateCancellationSource, _conferenceManager.IsConferenceOpened);
                return;
            }

            async Task Update(CancellationToken cancellationToken)
            {
                //Step 0: Prepare
                _logger.Debug("CheckForUpdatesAsync step 1");
                // The time zone transport is registered before the loader is built and any content
                // is fetched.
                PrepareUpdate(conference);

                //Step 1: Download update info from server
                _logger.Debug("CheckForUpdatesAsync step 2");
                var loader = new ConferenceContentLoader(conference, _appSettings, _updateStrategyFactory, _cultureInfoProvider);
                // The update info carries the content locale and UpdateBasePath that the later
                // steps use.
                var updateInfo = await loader.ObtainUpdateInfoAsync(conference, _appSettings.ApplicationKind, cancellationToken)
                    .ConfigureAwait(false);

                //Step 2: Update locale
                _logger.Debug("CheckForUpdatesAsync step 3");
                // Runs before the content download, so the stored locale is updated even when
                // loading content fails later.
                UpdateLocaleIfNeeded(conference, updateInfo);

                _logger.Debug("CheckForUpdatesAsync step 4");
                // Failures other than cancellation are logged and reported as unsuccessful, so the
                // notifications step below still runs; cancellation is rethrown so the caller
                // skips that step and does not restart the timer.
                try
                {
                    //Step 3: Load updates
                    var updateTasks =
                        await loader.AllUpdatesWithSyncedVersionsAsync(updateInfo)
                            .ConfigureAwait(false);


                    // Only update tasks with ShouldUpdate set are loaded; the result is held, not
                    // applied, until ApplyUpdate is called.
                    _pendingUpdate = await loader.LoadAsync(updateInfo, updateTasks.Where(u => u.ShouldUpdate), cancellationToken)
                        .ConfigureAwait(false);
                    _logger.Debug("CheckForUpdatesAsync step 5");

                    // Recorded after _pendingUpdate is set so ApplyUpdate can match the update to
                    // its conference.
                    _downloadedConferenceId = conference.Id;
                    // An empty download counts as unsuccessful, so the UpdateDownload
                    // notifications fire only when there is something to apply.
                    OnUpdateTaskCompleted(!_pendingUpdate.Empty);
                    _logger.Debug("CheckForUpdatesAsync step 6");
                }
                catch (OperationCanceledException)
                {
                    _logger.Debug("CheckForUpdatesAsync update canceled");
                    throw;
                }
                catch (Exception ex)
                {
                    _logger.Debug("Update task failed with exception: {0}", ex);
                    OnUpdateTaskCompleted(false);
                }

                _logger.Debug("CheckForUpdatesAsync post update step 1");
                // Notifications are loaded and applied right away instead of being held;
                // CancellationToken.None lets this step finish even after a cancel request.
                var notifsUpdate = _updateStrategyFactory.GetNotificationsUpdate(conference.Context, new Uri(updateInfo.UpdateBasePath),
                    updateInfo.ContentLocale);

                await notifsUpdate.LoadUpdateAsync(CancellationToken.None)
                    .ConfigureAwait(false);

                _logger.Debug("CheckForUpdatesAsync post update step 2");
                notifsUpdate.ApplyUpdate();

                _logger.Debug("CheckForUpdatesAsync post update step 3");
            }
            PerformUpdateWithTimerReschedulingAsync(Update);
        }

        /// <summary>
        /// Same guard as CheckForUpdatesAsync; the attendees update is loaded directly and never
        /// stored in _pendingUpdate.
        /// </summary>
        public void CheckForAttendeesUpdatesAsync()
        {
            var conference = _conferenceManager.CurrentConference;

            if (_updateCancellationSource != null || !_conferenceManager.IsConferenceOpened)
            {
                return;
            }

            async Task UpdateAttendess(CancellationToken cancellationToken)
            {
                var loader = new ConferenceContentLoader(conference, _appSettings, _updateStrategyFactory, _cultureInfoProvider);
                var updateInfo = await loader.ObtainUpdateInfoAsync(conference, _appSettings.ApplicationKind, cancellationToken);

                await _updateStrategyFactory.GetAttendeesUpdate(conference.Context, updateInfo.ContentLocale)
                    .LoadUpdateAsync(cancellationToken)
                    .ConfigureAwait(false);
            }

            PerformUpdateWithTimerReschedulingAsync(UpdateAttendess);
        }

        public event EventHandler UpdateDownload;
        public event EventHandler UpdateApplied;

        /// <summary>
        /// Requests cancellation of the running update, then returns a task that completes once
        /// that run's finally block sets the event, or at once when nothing is running.
        /// </summary>
        public Task CancelUpdatesIfNeededAsync()
        {
            if (_updateCancellationSource != null)
            {
                _updateCancellationSource.Cancel();
            }

            return _updateFinishedEvent.WaitAsync();
        }

        /// <summary>
        /// Returns true only when a non-empty update was applied; any exception is logged and
        /// reported as false.
        /// </summary>
        public bool ApplyUpdate()
        {
            try
            {
                _logger.Debug("Applying update. Downloaded {0} conf current {1} conf", _downloadedConferenceId,
                _conferenceManager.IsConferenceOpened ? _conferenceManager.CurrentConference.Id : 0);
                lock (_lockObject)
                {
                    // When no conference is open or another one is, the held update is dropped
                    // because it belongs to a different conference.
                    if (!_conferenceManager.IsConferenceOpened || _conferenceManager.CurrentConference.Id != _downloadedConferenceId)
                    {
                        _pendingUpdate = null;
                        _logger.Debug("Reseting updates");
                        return false;
                    }

                    // An empty update returns false and stays held until the next download or
                    // conference mismatch replaces it.
                    var result = _pendingUpdate != null && !_pendingUpdate.Empty;

                    if (result)
                    {
                        _pendingUpdate.Apply();
                        _pendingUpdate = null;
                        NotifyUpdateApplied();
                    }

                    _logger.Debug("Applying update ended for conference {0}", _downloadedConferenceId);
                    return result;
                }
            }
            catch (Exception ex)
            {
                _logger.Debug("Exception was caught at Applying update: " + ex);
                return false;
            }
        }

        /// <summary>
        /// Awaits the timer lock, so starts and stops, including the stop done by each update run,
        /// happen one at a time.
        /// </summary>
        public async void StartPeriodicUpdates()
        {
            using (await _timerLock.LockAsync())
            {
                StartPeriodicUpdatesInternal();
            }
        }

        public async void StopPeriodicUpdates()
        {
            using (await _timerLock.LockAsync())
            {
                StopPeriodicUpdatesInternal();
            }
        }

        /// <summary>
        /// Example: a stored "en" with a server locale of "de" shows the notice; with nothing
        /// stored, only a Branded app whose default locale differs from the server locale shows it.
        /// The server locale is stored in every case.
        /// </summary>
        private void UpdateLocaleIfNeeded(IConference conference, UpdateInfoBundle updateInfo)
        {
            Preference currentLang = conference.PreferencesStore[CurrentContentLanguage];

            string contentLocale = updateInfo.ContentLocale;

            if ((currentLang.HasValue && currentLang.Value != contentLocale) ||
                (_appSettings.ApplicationKind == ApplicationKind.Branded && //we don't want to notify if we can't change language (we don't have it in the settings.xml file)
                    currentLang.HasValue == false &&
                    contentLocale != _appSettings.DefaultLocale))
            {
                NotifyContentLanguageChanged(contentLocale);
            }

            conference.PreferencesStore.PutPreference(CurrentContentLanguage, contentLocale);
        }

        private void NotifyContentLanguageChanged(string contentLocale)
        {
            var alert = new DialogAlert.Builder(Strings.Alert_contentLangChangedTitle, Strings.Alert_contenLangChangedBody)
                .WithCategory("AlertService#LanguageChanged")
                .WithPositive(Strings.Common_OK)
                .Build();

            // Scheduled through the shared AlertService under its own category.
            AlertService.Instance.Schedule(alert);
        }

        private void SubscribeToCultureChangedEvent()
        {
            _cultureChangedSubscription = Mvx.Resolve<IMvxMessenger>().Subscribe<CultureChangedMessage>(obj => { OnCultureChanged(); });
        }

        /// <summary>
        /// Waits until any running update has ended and cleared its cancellation source, which lets
        /// the following check pass its in-progress guard.
        /// </summary>
        private async void OnCultureChanged()
        {
            await CancelUpdatesIfNeededAsync()
                .ConfigureAwait(false);

            CheckForUpdatesAsync();
        }

        /// <summary>
        /// The event reset and the cancellation source are set before the first await, so a check
        /// made straight after already sees a run in progress; stopping the timer makes the next
        /// five-minute interval count from the end of this run.
        /// </summary>
        private async void PerformUpdateWithTimerReschedulingAsync(Func<CancellationToken, Task> action)
        {
            _updateFinishedEvent.Reset();

            _updateCancellationSource = new CancellationTokenSource();
            bool wasCancelled = false;

            using (await _timerLock.LockAsync())
            {
                StopPeriodicUpdatesInternal();
            }

            try
            {
                // A cancel request reaches this point as an OperationCanceledException.
                await action(_updateCancellationSource.Token)
                    .ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                wasCancelled = true;
            }
            catch (Exception ex)
            {
                // A failed run (the server cannot be reached, say) is logged; nothing awaits this
                // method, so letting it escape would end the app.
                _logger.Warning("Update failed: {0}", ex.Message);
            }
            finally
            {
                // this erases one more time, but guarantees that all of the data
                // will be cleaned up after cancel request (while awaiting, another
                // update procedure could be started and cancel could be issued)
                _updateCancellationSource = null;

                // if Update procedure was cancelled via CancellationTokenSource,
                // then we shouldn't start periodic updates
                if (!wasCancelled)
                {
                    // Builds a new timer, so the next scheduled check comes a full five minutes
                    // after this run.
                    StartPeriodicUpdates();
                }

                // Signalled last, so anyone awaiting it finds _updateCancellationSource already
                // cleared.
                _updateFinishedEvent.Set();
            }
        }

        private void StartPeriodicUpdatesInternal()
        {
            // Calling it again while a timer exists does nothing.
            if (_periodicUpdatesTimer != null)
            {
                return;
            }

            _periodicUpdatesTimer = CreateScheduledUpdateTimer();
        }

        private void StopPeriodicUpdatesInternal()
        {
            if (_periodicUpdatesTimer != null)
            {
                _periodicUpdatesTimer.Dispose();
                _periodicUpdatesTimer = null;
            }
        }

        private PCLTimer CreateScheduledUpdateTimer()
        {
            // First tick after five minutes, then every five; each tick calls
            // CheckForUpdatesAsync, whose run stops this timer while it works.
            return new PCLTimer(o => CheckForUpdatesAsync(), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(5));
        }

        private void PrepareUpdate(IConference conference)
        {
            // Reads the stored conference record by id to get its time zone, which is then
            // registered as an Mvx singleton wrapped in a TimeZoneUpdateTransport.
            var conf = _conferenceAccessor.GetById(conference.Id);
            TimeZoneInfo timeZone = conf.TimeZone;

            Mvx.RegisterSingleton(new TimeZoneUpdateTransport(timeZone));
        }

        /// <summary>
        /// Downloads the logo background into the cache when a URL is set, and does nothing else
        /// otherwise.
        /// </summary>
        private async Task LoadAdditionalResources(IConference conference)
        {
            _logger.Debug("Start loading unimportant");

            var loader = Mvx.Resolve<IMvxCacheLoader>();

            if (conference.Settings.Logo.BackgroundUrl != null)
            {
                await loader.DownloadToCache(conference.Settings.Logo.BackgroundUrl)
                    .ConfigureAwait(false);
            }

            _logger.Debug("Finish loading unimportant");
        }

        /// <summary>
        /// Logs the outcome and raises the downloaded notifications only on success; the default is
        /// true.
        /// </summary>
        private void OnUpdateTaskCompleted(bool succesfully = true)
        {
            _logger.Info("Finish loading content! Succesfully: " + succesfully);

            if (succesfully)
            {
                NotifyUpdateDownloaded();
            }
        }

        /// <summary>
        /// Announces the download three ways: a messenger message, a NotificationCenter post and
        /// the UpdateDownload event.
        /// </summary>
        private void NotifyUpdateDownloaded()
        {
            Mvx.Resolve<IMvxMessenger>().Publish(new UpdateDownloadedMessage(this));
            Mvx.Resolve<NotificationCenter>().PostNotification(this, StandartNotificationsList.UpdateDownloaded);

            UpdateDownload?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Announces an applied update through the same three channels as a download.
        /// </summary>
        private void NotifyUpdateApplied()
        {
            Mvx.Resolve<IMvxMessenger>().Publish(new UpdateAppliedMessage(this));
            Mvx.Resolve<NotificationCenter>().PostNotification(this, StandartNotificationsList.UpdateApplied);

            UpdateApplied?.Invoke(this, EventArgs.Empty);
        }
    }
}
