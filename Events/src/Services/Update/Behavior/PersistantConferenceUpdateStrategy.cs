/*
 * Downloads and applies the two conference content updates, ContentUpdate and
 * ExtendedContentUpdate, as a pair. LoadUpdateAsync fetches both through the update manager and
 * keeps them only when both succeed. ApplyUpdate then writes them in one transaction, starts a
 * resource loader for each, clears the fields and marks the "content" version as current for the
 * locale. The _updateInProgress flag spans the gap between the two calls, so ShouldUpdate stays
 * false until the apply ends or the load fails.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.DownloadCache;
using Events.DAL;
using Events.Data.Domain;
using Events.Logging;

namespace Events.Services.Update.Behavior
{
    /// <summary>
    /// PersistantConferenceUpdateStrategy is strategy which is responsible for getting and update * .db and json,
    /// as well as content & extended_content
    /// </summary>
    internal class PersistantConferenceUpdateStrategy : IUpdateBehavior
    {
        private readonly ILogger _logger;

        private readonly Uri _baseUpdateUri;
        private readonly IUpdateManager _manager;
        private readonly string _localeString;
        private readonly ConferenceContext _context;
        /// <summary>
        /// Replaced on each LoadUpdateAsync call, so CancelUpdate only reaches the most recent
        /// load.
        /// </summary>
        protected CancellationTokenSource _cancellationSource = new CancellationTokenSource();

        // number of resources which list is still in update files
        private volatile int _loaderResourcesCount;
        
        private volatile object _resourceDownloadingNotificationLocker = new object();
        private volatile object _updateListDownloadingLocker = new object();

        /// <summary>
        /// Set when a load starts and cleared when the load throws or when ApplyUpdate ends; a
        /// successful load leaves it set until it is applied.
        /// </summary>
        private bool _updateInProgress;
        private ContentUpdate _contentUpdate;
        private ExtendedContentUpdate _extendedContentUpdate;
        private bool _contentResourcesDownloaded;
        private bool _extendedContentResourcesDownloaded;

        public PersistantConferenceUpdateStrategy(IUpdateManager manager, ConferenceContext context, Uri baseUpdateUri, string localeString)
        {
            _manager = manager;
            _context = context;
            _baseUpdateUri = baseUpdateUri;
            _logger = LoggerFactory.Create(this);
            _localeString = localeString;
        }

        public string VersionKey { get { return "content"; } }


        /// <summary>
        /// Only logs: the "All resources downloaded" line appears once both loaders have reported
        /// and _loaderResourcesCount is zero.
        /// </summary>
        private void NotifyResourcesDownloaded()
        {
            lock (_resourceDownloadingNotificationLocker)
            {
                _logger.Debug("NotifyResourcesDownloaded: ext={0}, content={1} leftResources: {2}", _extendedContentResourcesDownloaded, _contentResourcesDownloaded, _loaderResourcesCount);

                if (_extendedContentResourcesDownloaded && _contentResourcesDownloaded && _loaderResourcesCount == 0)
                {
                    _logger.Debug("All resources downloaded");
                }
            }
        }

        private void ContentResourcesAllTasksCompleted(object sender, EventArgs e)
        {
            _contentResourcesDownloaded = true;
            NotifyResourcesDownloaded();
        }

        private void ExtendedResourceLoaderCompleted(object sender, EventArgs e)
        {
            _extendedContentResourcesDownloaded = true;
            NotifyResourcesDownloaded();
        }

        private void BaseUpdateStrategyAllTasksCompleted(object sender, EventArgs e)
        {
            lock (_updateListDownloadingLocker)
            {
                _loaderResourcesCount--;
            }
            _logger.Info(sender + " has ended resource loading!");

            NotifyResourcesDownloaded(); //To check is there any resource loaders are executing
        }

        /// <summary>
        /// Signals the token linked in LoadUpdateAsync, so a pending content or extended load can
        /// stop; the caller's own token cancels the same load independently.
        /// </summary>
        public void CancelUpdate()
        {
            //cannot change values because they can be applied
            if (_cancellationSource != null)
            {
                _cancellationSource.Cancel();
            }
        }

        public virtual async Task<bool> LoadUpdateAsync (CancellationToken cancellationToken)
        {
            try
            {
                _updateInProgress = true;
                _cancellationSource = new CancellationTokenSource();
                var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(_cancellationSource.Token, cancellationToken);
                _logger.Info("LoadUpdateAsync has started");
                ContentUpdate contentUpdate = await _manager.GetLoaderForUpdateType<ContentUpdate>(_baseUpdateUri).LoadUpdateAsync(linkedCts.Token);
                _logger.Info("contentUpdate was loaded");

                ExtendedContentUpdate extendedContentUpdate = await _manager.GetLoaderForUpdateType<ExtendedContentUpdate>(_baseUpdateUri).LoadUpdateAsync(linkedCts.Token);
                // Both results are stored only after the second await returns, so a failure in
                // either load leaves the fields from earlier calls untouched.
                _contentUpdate = contentUpdate;
                _extendedContentUpdate = extendedContentUpdate;
                _logger.Info("extendedContent was loaded");
            }
            catch (Exception ex)
            {
                // Clearing the flag lets ShouldUpdate allow a retry; the exception is logged and
                // rethrown to the caller.
                _updateInProgress = false;
                _logger.Error(ex);
                throw;
            }
            return true;
        }

        public virtual bool ShouldUpdate
        {
            get
            {
                // Example: if VersionsHelper reports a newer "content" version but a loaded update
                // is still waiting to be applied, this returns false, so no second update is
                // started.
                return VersionsHelper.ShouldUpdate(VersionKey, _localeString) && !_updateInProgress;
            }
        }

        public virtual void ApplyUpdate()
        {
            // Without a completed load there is nothing to apply; this return skips the finally,
            // so _updateInProgress is left as it is.
            if (_contentUpdate == null || _extendedContentUpdate == null)
            {
                return;
            }
            _logger.Info ("ApplyUpdate has started");
            try
            {
                using (var tr = _manager.BeginTransaction ())
                {
                    //only one type of content updates must be in one transaction!
                    _manager.Apply(tr, _contentUpdate);
                    _logger.Info("contentUpdate was applied");

                    // UpdateManager.Apply checks that the transaction still has a session, then
                    // posts the update onto its shared executor instead of running it inline.
                    _manager.Apply(tr, _extendedContentUpdate);
                    _logger.Info("extendedContent was applied");

                    tr.Commit();
                    _logger.Info("Transaction was commited");
                }

                //Downloading resources
                ResourceLoader resLoader = _contentUpdate.GetResourceLoader(_context, _baseUpdateUri);
                // Subscribing before Start means a completion cannot be raised before the handler
                // is attached.
                resLoader.AllTasksCompleted += ContentResourcesAllTasksCompleted;
                resLoader.Start();

                ResourceLoader extLoader = _extendedContentUpdate.GetResourceLoader(_context, _baseUpdateUri);
                extLoader.AllTasksCompleted += ExtendedResourceLoaderCompleted;
                extLoader.Start();

                // Clearing the fields makes a repeated ApplyUpdate return early until the next
                // successful load.
                _contentUpdate = null;
                _extendedContentUpdate = null;

                // Versions are equalized once the loaders have started, not when they finish, so
                // later ShouldUpdate checks treat this content as current while resources are
                // still downloading.
                VersionsHelper.EqualizeVersions(VersionKey, _localeString);
                _logger.Debug("Content downloaded");
            }   
            catch (Exception ex)
            {
                _logger.Error("An exception was caught at ApplyUpdate: " + ex);
                throw;
            }
            finally 
            {
                // Runs on both success and failure, so ShouldUpdate can allow the next cycle.
                _updateInProgress = false;
                _logger.Info("ApplyUpdate has ended.");
            }
        }

        public bool Mandatory
        {
            get
            {
                return true;
            }
        }
    }
}
