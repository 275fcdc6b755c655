/*
 * Keeps locally stored attendees for one conference and locale in step with the server.
 * LoadUpdateAsync does the whole job. It prunes version records and finds the one for the
 * attendeeV5 table, asks the sync service for the server's latest change time, and compares it
 * with the stored timestamp. When the server is newer it syncs and saves the new version.
 * ApplyUpdate, CancelUpdate and the constant properties only fit the strategy into the
 * IUpdateBehavior flow, where it is always loaded and mandatory.
 */
namespace Events.Services.Update.Behavior
{
    using AppSettings;
    using DAL;
    using DAL.Accessors.Interface;
    using Logging;
    using MobileServiceSync;
    using System;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.WindowsAzure.MobileServices;
    using MvvmCross.Platform;

    /// <summary>
    /// Represents a strategy of attendees information updating.
    /// </summary>
    /// <inheritdoc />
    internal sealed class AttendeesUpdateStrategy
        : IUpdateBehavior
    {
        /// <summary>
        /// Table name passed to both the prune and the lookup, so both act on the same version
        /// records.
        /// </summary>
        private const string VersionsTable = @"attendeeV5";

        private readonly ILogger _logger;
        private readonly IAttendeesSyncService _attendeesSyncService;
        private readonly IUpdateVersionsAccessor _updateVersionsAccessor;
        private readonly ConferenceContext _context;
        private readonly string _updateLocale;

        public AttendeesUpdateStrategy(ConferenceContext context, 
            string locale)
        {
            _logger = LoggerFactory.Create<AttendeesUpdateStrategy>();
            _attendeesSyncService = Mvx.Resolve<IAttendeesSyncService>();
            _updateVersionsAccessor = Mvx.Resolve<IUpdateVersionsAccessor>();
            _context = context;
            _updateLocale = locale;
        }

        public async Task<bool> LoadUpdateAsync(CancellationToken cancellationToken)
        {
            // Order matters: records that do not match the locale are removed first, and the
            // following lookup then finds or creates the record for this locale.
            VersionsHelper.RemoveUpdateInfoNotMatchingLocale(_updateVersionsAccessor, VersionsTable, _updateLocale);
            var updateInfo = VersionsHelper.FindOrCreateUpdateInfo(_updateVersionsAccessor, VersionsTable, _updateLocale);

            try
            {
                var latestServerUpdateTime = await _attendeesSyncService.LatestRemoteUpdateDateTimeOrDefaultAsync(_context.ConferenceId, _updateLocale);

                // A default DateTime means the server reported no update time. That case, and a
                // cancellation requested before syncing, both return false with nothing saved.
                if (latestServerUpdateTime == default(DateTime) || cancellationToken.IsCancellationRequested)
                {
                    return false;
                }

                // Normalised to UTC so the comparison with the stored timestamp uses one time
                // kind. ContentVersion stays empty because only the timestamp is compared.
                var utcUpdateTime = DateTime.SpecifyKind(latestServerUpdateTime.ToUniversalTime(), DateTimeKind.Utc);

                var remoteVersion = new UpdateVersion
                {
                    ContentVersion = string.Empty,
                    Timestamp = utcUpdateTime
                };

                UpdateVersion localVersion = null;

                if (updateInfo.ActualVersion != null)
                {
                    localVersion = VersionsHelper.DeserializeVersion(updateInfo.ActualVersion);
                }

                // An equal or older server time means local data is current: server 10:00 UTC
                // against stored 10:00 UTC skips the sync. When no version is stored, the sync
                // always runs.
                if (localVersion != null && remoteVersion.Timestamp <= localVersion.Timestamp)
                {
                    return false;
                }

                await _attendeesSyncService.SyncAttendeesAsync(_context.ConferenceId, _updateLocale, cancellationToken);

                // The version is recorded only after the sync call returns without throwing, so a
                // failed or cancelled sync keeps the old timestamp and the next load tries again.
                updateInfo.ActualVersion = VersionsHelper.SerializeVersion(remoteVersion);
                _updateVersionsAccessor.AddOrUpdate(updateInfo);
            }
            catch (OperationCanceledException)
            {
                // Cancellation, network failures and Azure mobile service failures are logged and
                // turned into false, so the caller leaves this strategy out of the apply list. Any
                // other exception propagates to the caller.
                _logger.Info("Update operation was cancelled");
                return false;
            }
            catch (WebException ex)
            {
                _logger.Info("Update cannot be loaded due to web exception: {0}", ex.Message);
                return false;
            }
            catch (MobileServiceInvalidOperationException azureSvcException)
            {
                _logger.Info($"Update cannot be loaded due to azure services exception {azureSvcException.Message}");
                return false;
            }

            return true;
        }

        public void ApplyUpdate()
        {
            // No need to finish this update process, because the data has already been saved to local storage during the load stage.
        }

        /// <summary>
        /// Gives no version key; this strategy keeps its own records under VersionsTable instead.
        /// </summary>
        public string VersionKey => null;

        public bool ShouldUpdate => true;

        /// <summary>
        /// ShouldUpdate and Mandatory are fixed, so this strategy is loaded on every pass and the
        /// server time check decides whether any work is done.
        /// </summary>
        public bool Mandatory => true;

        /// <summary>
        /// The load runs on the caller's token alone, so there is nothing of its own to stop.
        /// </summary>
        public void CancelUpdate()
        {
        }

    }
}
