/*
 * Serves as the base for strategies that fetch and apply one kind of IUpdate. ShouldUpdate checks
 * a version key against the locale. LoadUpdateAsync downloads through a loader from the update
 * manager and stores the result in Update. ApplyUpdate applies that result inside an
 * update-manager transaction, clears it and equalizes the versions. Either the caller's token or
 * CancelUpdate can cancel the download.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Events.IOC;
using Events.Logging;
using Events.PlatformBridge;
using Events.Utils;
using MvvmCross.Plugins.File;

namespace Events.Services.Update.Behavior
{
    internal abstract class BaseUpdateStrategy<TIUpdate> : IUpdateBehavior where TIUpdate : class, IUpdate
    {


        #region Fields
        protected readonly IUpdateManager _updateManager;
        protected readonly NotificationCenter _notificationsCenter;
        protected readonly ConferenceContext _context;
        protected readonly Uri _baseUpdateUri;
        protected readonly string _updateLocale;
        protected bool _isDownloading = false;
        protected readonly ILogger _logger = LoggerFactory.Create<BaseUpdateStrategy<TIUpdate>>();
        protected CancellationTokenSource _cancellationSource = new CancellationTokenSource();
        #endregion

        protected BaseUpdateStrategy(IUpdateManager updateManager, ConferenceContext context, Uri baseUpdateUri, string locale,
            NotificationCenter notificationsCenter)
        {
            _updateManager = updateManager;
            _notificationsCenter = notificationsCenter;
            _context = context;
            _baseUpdateUri = baseUpdateUri;
            _updateLocale = locale;
        }

        #region IUpdateBehavior
        string IUpdateBehavior.VersionKey
        {
            get { return VersionKey; }
        }

        protected virtual string VersionKey
        {
            get { return null; }
        }

        public virtual bool ShouldUpdate
        {
            // A strategy with no version key always reports that an update is needed.
            get { return VersionKey == null || VersionsHelper.ShouldUpdate(VersionKey, _updateLocale); }
        }
        
        public virtual TIUpdate Update { get; protected set; }
                
        public virtual async Task<bool> LoadUpdateAsync(CancellationToken ct)
        {
            // Returns true once the awaited load finishes; the stored update may still be null,
            // which ApplyUpdate treats as nothing to apply.
            this.Update = await GetUpdateAsync(_baseUpdateUri, ct);
            return true;
         }

        protected virtual async Task<TIUpdate> GetUpdateAsync(Uri baseUpdateUri, CancellationToken ct)
	    {
            var loader = _updateManager.GetLoaderForUpdateType<TIUpdate>(baseUpdateUri);
            // The linked token is cancelled when either CancelUpdate or the caller's token fires.
            var update = await loader.LoadUpdateAsync(CancellationTokenSource.CreateLinkedTokenSource(_cancellationSource.Token, ct).Token);
            return update;
	    }

	    /// <summary>
	    /// Hook for subclasses; the base version does nothing.
	    /// </summary>
	    protected virtual void UpdateDownloaded()
	    {
	    }

	    public virtual void CancelUpdate()
	    {
	        if (_cancellationSource != null)
	        {
	            _cancellationSource.Cancel();
	        }
	    }

        public virtual void ApplyUpdate()
        {
            _logger.Info("Update applying has started");
            if (this.Update == null)
            {
                _logger.Info("Update is null; stop applying update");
                return;
            }
            using (var transaction =  _updateManager.BeginTransaction())
            {
                _updateManager.Apply(transaction, this.Update);
                transaction.Commit();
            }
            // Update is cleared after the commit, so calling ApplyUpdate again does nothing until
            // another load.
            this.Update = null;
            _logger.Info("Update applying has ended");
            // Versions are equalized only after the transaction commits; if Apply or Commit
            // throws, this step is skipped.
            if (VersionKey != null)
            {
                VersionsHelper.EqualizeVersions(VersionKey, _updateLocale);
            }
        }

        public virtual bool Mandatory
        {
			get { return false; }
        }

        #endregion
    }
}
