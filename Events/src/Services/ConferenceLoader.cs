/*
 * Loads one conference's content in a set order: a content loader reports what is outdated, gets
 * update behaviours for those parts, downloads them and applies the result. The stored conference
 * record is then read back and saved again through the accessor. Last, a background cache download
 * for the current conference is started without being awaited.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Events.AppSettings;
using Events.Backend.DataStructures;
using Events.Conference;
using Events.DAL.Accessors.Interface;
using Events.Logging;
using Events.Net.Reachability;
using Events.Services.Localization;
using Events.Services.Update;
using Events.Services.Update.Behavior;
using MvvmCross.Platform;

namespace Events.Services
{
    internal sealed class ConferenceLoader : IConferenceLoader
    {
        private readonly ILogger _logger;
        private readonly IAppSettings _appSettings;
        private readonly INetworkReachability _networkReachability;
        private readonly ICultureInfoProvider _cultureInfoProvider;
        private readonly IUpdateStrategyFactory _factory;
        private readonly IConferenceAccessor _conferences;


        public ConferenceLoader(ILogger logger, IAppSettings appSettings, ICultureInfoProvider cultureInfoProvider,
            INetworkReachability networkReachability,
            IUpdateStrategyFactory factory, IConferenceAccessor conferences)
        {
            _logger = logger;
            _appSettings = appSettings;
            _cultureInfoProvider = cultureInfoProvider;
            _networkReachability = networkReachability;
            _factory = factory;
            _conferences = conferences;
        }

        public async Task LoadAsync(IConference conference, CancellationToken cancellationToken = new CancellationToken())
        {
            var contentLoader = new ConferenceContentLoader(conference, _appSettings, _factory, _cultureInfoProvider);
            // This step gets CancellationToken.None, so the caller's token is not seen until the
            // download on the next lines.
            var outdateds = await contentLoader.ObtainUpdateInfoAsync(conference, _appSettings.ApplicationKind, CancellationToken.None).ConfigureAwait(false);
            IEnumerable<IUpdateBehavior> behaviours = await contentLoader.AllUpdatesWithSyncedVersionsAsync(outdateds).ConfigureAwait(false);
            IDownloadedUpdate loadTask = await contentLoader.LoadAsync(outdateds, behaviours, cancellationToken).ConfigureAwait(false);
            // The update is applied before the stored conference is read back and re-saved below.
            loadTask.Apply();
            try
            {
                var conf = _conferences.GetById(conference.Id);
                _conferences.AddOrReplaceConference(conf);
            }
            catch (Exception ex)
            {
                _logger.Debug("Failed to update conference version updatedAt field: {0}", ex.Message);
                // Rethrowing after the log means a failed re-save skips the background resource
                // load and the closing log line.
                throw;
            }

            // This passes the manager's current conference, not the parameter. The call is not
            // awaited, so LoadAsync can finish before the cache download does.
            LoadUnimportantResources(Mvx.Resolve<IConferenceManager>().CurrentConference);

            _logger.Debug("End loading conference {0}", conference.Id);
        }

        /// <summary>
        /// Being async void, it hands control back to LoadAsync at its first incomplete await, and
        /// LoadAsync cannot await it.
        /// </summary>
        private async void LoadUnimportantResources(IConference conference)
        {
            _logger.Debug("Start loading unimportant");
            var loader = Mvx.Resolve<IMvxCacheLoader>();

            // When BackgroundUrl is null there is nothing to cache, and the method only writes its
            // two log lines.
            if (conference.Settings.Logo.BackgroundUrl != null)
                await loader.DownloadToCache(conference.Settings.Logo.BackgroundUrl).ConfigureAwait(false);

            _logger.Debug("Finish loading unimportant");
        }


    }
}
