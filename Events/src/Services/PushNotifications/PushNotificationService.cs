/*
 * Keeps push notification tags in a local preference-backed store and re-registers the full tag
 * set with the hub after every change. A change is saved locally first. If the hub is unavailable
 * or registration fails, only a log entry is written and the tags remain stored for the next sync.
 * Nothing is thrown to callers for a failed sync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Events.Logging;
using Events.PlatformBridge;

namespace Events.Services.PushNotifications
{
    public sealed class PushNotificationService : IPushNotificationService
    {
        private readonly IPushNotificationHub _hub;
        private readonly INotificationSettingsManager _settings;
        private readonly TagsLocalStore _store;
        private readonly ILogger _logger;

        public PushNotificationService(IPushNotificationHub hub, INotificationSettingsManager settings, IGlobalPreferences preferences, ILogger logger)
        {
            _hub = hub;
            _settings = settings;
            // The store persists tags through the given preferences, so tags survive between runs.
            _store = new TagsLocalStore(preferences);
            _logger = logger;
        }

        public async Task AddTagAsync(string tag)
        {
            _store.Add(tag);
            await SyncAsync();
        }

        public Task AddTagsAsync(params string[] tags)
        {
            // The cast selects the IEnumerable overload, so this does not call itself.
            return AddTagsAsync(tags as IEnumerable<string>);
        }

        public async Task AddTagsAsync(IEnumerable<string> tags)
        {
            // All tags are stored first, then a single sync sends the combined set.
            foreach (string tag in tags)
            {
                _store.Add(tag);    
            }

            await SyncAsync();
        }

        public async Task RemoveTagAsync(string tag)
        {
            _store.Remove(tag);
            await SyncAsync();
        }

        public Task RemoveTagsAsync(params string[] tags)
        {
            return RemoveTagsAsync(tags as IEnumerable<string>);
        }

        public async Task RemoveTagsAsync(IEnumerable<string> tags)
        {
            foreach (string tag in tags)
            {
                _store.Remove(tag);
            }

            await SyncAsync();
        }

        private async Task SyncAsync()
        {
            // The lambda defers formatting, so the tag string is built only if debug logging uses
            // it.
            _logger.Debug(() => string.Format("Sync tags: {0}", _store));
            if (_hub.IsAvaliable)
            {
                // The store itself is passed, and it rereads saved tags when enumerated, so the
                // hub receives the current saved set.
                if (!await _hub.RegisterAsync(_store))
                {
                    _logger.Error("Failed to sync push notifications tags");
                }
            }
            else
            {
                _logger.Info("SyncAsync: push notifications hub is not avaliable now");
            }
        }
    }
}
