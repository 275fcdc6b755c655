/*
 * Records an event as favorited or unfavorited in the conference's local id storage, reports the
 * change to analytics, and then pushes it to the remote favorites sync service. The local update
 * and the analytics call run synchronously on the caller's thread. The remote call runs in a
 * Task.Run that is never awaited, so the trigger methods return before the sync finishes and the
 * caller never sees its outcome.
 */
using System;
using System.Threading.Tasks;
using Events.Analytics;
using Events.Conference;
using Events.DAL;
using Events.Domain.Entities;
using Events.Logging;
using Events.Services.MobileServiceSync;

namespace Events.Services
{
    public sealed class FavoriteEventSyncAdapter
    {
        private readonly IFavoriteEventsSyncService _syncService;
        private readonly IConference _conference;
        private readonly IDeviceIdService _device;
        private readonly IAnalyticsService _analyticsService;

        private readonly ILogger _logger = LoggerFactory.Create<FavoriteEventSyncAdapter>();

        public FavoriteEventSyncAdapter(IFavoriteEventsSyncService syncService, IConference conference, IDeviceIdService device, IAnalyticsService analyticsService)
        {
            _syncService = syncService;
            _conference = conference;
            _device = device;
            _analyticsService = analyticsService;
        }

        /// <summary>
        /// The sync record carries the device id as application id, the logged-in user's pincode
        /// (null when the conference has no user), the conference id and the event id.
        /// </summary>
        private EventFavorite NewSyncEntity(int eventId)
        {
            return new EventFavorite
            {
                ApplicationId = _device.DeviceId,
                UserId = _conference.User?.Pincode,
                ConferenceId = _conference.Id,
                EventId = eventId
            };
        }

        public void TriggerFavorite(int eventId, string eventTitle)
        {
            // The local id store changes before the remote call starts and does not depend on it,
            // so it keeps the change even if the sync later fails.
            _conference.IdStorage.AddIdForKey(eventId, IdStorageKeys.FavoriteKey);
            TrackAddedToFavorites(eventTitle);

            Task.Run(async () =>
            {
                await _syncService.FavoriteEventAsync(NewSyncEntity(eventId)).ConfigureAwait(false);
            });
        }
        
        public void TriggerUnfavorite(int eventId, string eventTitle)
        {
            _conference.IdStorage.RemoveIdForKey(eventId, IdStorageKeys.FavoriteKey);
            TrackRemovedFromFavorites(eventTitle);

            Task.Run(async () =>
            {
                // Removal needs the stored sync entity rather than a freshly built one, so it is
                // first looked up by conference id and event id.
                var favorite = await _syncService.FindFavoriteAsync(_conference.Id, eventId).ConfigureAwait(false);
                if (favorite != null)
                {
                    await _syncService.UnfavoriteEventAsync(favorite).ConfigureAwait(false);
                }
                else
                {
                    // Only a warning is logged here; the local removal above has already happened
                    // and is not rolled back.
                    _logger.Warning("Entity {0} was not found in favorite sync storage", eventId);
                }
            });
        }

        private void TrackAddedToFavorites(string eventTitle)
        {
            _analyticsService.TrackEventAddedToFavorites(eventTitle);
        }

        private void TrackRemovedFromFavorites(string eventTitle)
        {
            _analyticsService.TrackEventRemovedFromFavorites(eventTitle);
        }
    }
}
