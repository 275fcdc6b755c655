/*
 * Drives a conference content update in three calls. ObtainUpdateInfoAsync gets the base path and
 * locale. AllUpdatesWithSyncedVersionsAsync builds the fixed list of update strategies and syncs
 * their versions. LoadAsync loads each strategy that asks to update. The result is a
 * DownloadedUpdate holding the strategies whose load returned true, and its Apply runs their
 * ApplyUpdate in list order. The same bundle passes through all three calls, carrying the base
 * path and the locale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Events.AppSettings;
using Events.Backend;
using Events.Backend.DataStructures;
using Events.Conference;
using Events.Logging;
using Events.Services.Localization;
using Events.Services.Update.Behavior;
using Events.Utils;

namespace Events.Services.Update
{
    /// <inheritdoc />
    internal sealed class ConferenceContentLoader: IConferenceContentLoader
    {
        private readonly IConference _conference;
        private readonly IAppSettings _appSettings;
        private readonly IUpdateStrategyFactory _factory;
        private readonly ICultureInfoProvider _culture;
        private readonly ILogger _logger = LoggerFactory.Create<ConferenceContentLoader>();

        public ConferenceContentLoader(IConference conference, IAppSettings appSettings, IUpdateStrategyFactory factory, ICultureInfoProvider culture)
        {
            _conference = conference;
            _appSettings = appSettings;
            _factory = factory;
            _culture = culture;
        }

        public async Task<UpdateInfoBundle> ObtainUpdateInfoAsync(IConference conference, ApplicationKind appKind,
            CancellationToken cancellationToken)
        {
            // Preview builds skip the backend. They use a fixed locale and a blob-storage path
            // built from the event id, that locale and the app's content version.
            if (appKind == ApplicationKind.Preview)
                return new UpdateInfoBundle
                {
                    ContentLocale = "ru-pp",
                    UpdateBasePath = conference.Context.ServerSettings.BlobStorageUri
                        .AppendPath($"event-{conference.Id}/{"ru-pp"}/{_appSettings.ContentVersion}").AbsoluteUri
                };

            // Other builds send the preferred system culture name and the content version to the
            // backend, which returns the bundle.
            var cultureInfo = _culture.GetPreferredCultureForType(CultureInfoType.System).Name;

            var backAcc = new BackendAccessor(conference.Context.ServerSettings);
            var bundle =
                await
                    backAcc.RequestUpdateBaseUri(conference.Id, cultureInfo, _appSettings.ContentVersion, cancellationToken).ConfigureAwait(false);
            return bundle;
        }

        public async Task<IEnumerable<IUpdateBehavior>>
            AllUpdatesWithSyncedVersionsAsync(UpdateInfoBundle updateInfo)
        {
            // The base path is parsed once for the strategies and again for the version sync. A
            // path that is not a valid absolute URI throws here.
            var updates = UpdateList(new Uri(updateInfo.UpdateBasePath), updateInfo.ContentLocale);
            var uri = new Uri(updateInfo.UpdateBasePath);
            var locale = updateInfo.ContentLocale;

            // Versions are synced before the list is returned, so the later ShouldUpdate checks in
            // LoadAsync run after the sync.
            await VersionsHelper.SyncVersionsAsync(_conference.Context, uri, updates, locale, _appSettings.ContentVersion).ConfigureAwait(false);

            return updates;
        }

        public async Task<IDownloadedUpdate> LoadAsync(UpdateInfoBundle info, IEnumerable<IUpdateBehavior> updates, CancellationToken ct)
        {
            var toApply = new List<IUpdateBehavior>();

            foreach (var update in updates)
            {
                // Strategies that decline are skipped without loading. A false result from loading
                // also keeps a strategy out of the apply list.
                if (!update.ShouldUpdate)
                    continue;

                try
                {
                    bool canApply = await update.LoadUpdateAsync(ct).ConfigureAwait(false);

                    if (canApply)
                        toApply.Add(update);
                }
                catch (OperationCanceledException)
                {
                    // Update has been cancelled, stop it!
                    foreach (var behaviorStrategy in updates)
                    {
                        // On cancellation every strategy in the list, loaded or not, is told to
                        // cancel. An empty result is returned, so nothing from this pass is
                        // applied.
                        behaviorStrategy.CancelUpdate();
                    }

                    return new DownloadedUpdate(new List<IUpdateBehavior>(), info);
                }
                catch (Exception e)
                {
                    // Any other failure is logged and the loop moves on, so one failing strategy
                    // does not stop the rest.
                    _logger.Error($"{e}");
                }
            }

            return new DownloadedUpdate(toApply, info);
        }

        private IList<IUpdateBehavior> UpdateList(Uri baseUri, string locale)
        {
            // The array order is the order of loading and applying, from time zone first to
            // attendees last. The user info and attendees factories take no URI, so lambdas adapt
            // them to the common three-argument shape.
            return new Func<IUpdateStrategyFactory, Func<ConferenceContext, Uri, string, IUpdateBehavior>>[]
                {
                    f => f.GetTimeZoneUpdate,
                    f => f.GetSettingsUpdate,
                    f => f.GetPersistantUpdate,
                    f => f.GetLocationsUpdate,
                    f => f.GetIndoorMapUpdate,
                    f => f.GetAboutUpdate,
                    f => f.GetMeetingsUpdate,
                    f => (ctx, uri, loc) => f.GetUserInfoUpdate(ctx, loc),
                    f => (ctx, uri, loc) => f.GetAttendeesUpdate(ctx, loc)
                }.Select(g => g(_factory)(_conference.Context, baseUri, locale))
                    .ToList();
        }

        /// <summary>
        /// Holds the loaded strategies and the bundle. Empty is true when no strategy loaded with
        /// true. ToString lists their type names, for example [DownloadedUpdate:
        /// AboutUpdateStrategy; AttendeesUpdateStrategy].
        /// </summary>
        sealed class DownloadedUpdate : IDownloadedUpdate
        {
            private readonly IList<IUpdateBehavior> _toApply;
            private readonly UpdateInfoBundle _info;

            public DownloadedUpdate(IList<IUpdateBehavior> toApply, UpdateInfoBundle info)
            {
                _toApply = toApply;
                _info = info;
            }

            public void Apply()
            {
                foreach (var u in _toApply)
                    u.ApplyUpdate();
            }

            public bool Empty => !_toApply.Any();

            public string Locale => _info.ContentLocale;

            public override string ToString()
            {
                return
                    new StringBuilder().Append($"[{nameof(DownloadedUpdate)}: ")
                        .Append(string.Join("; ", _toApply.Select(u => u.GetType().Name)))
                        .Append("]")
                        .ToString();
            }
        }
    }
}
