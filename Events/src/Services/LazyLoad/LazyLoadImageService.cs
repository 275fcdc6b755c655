/*
 * Runs image loaders through a priority queue and caps how many run at once. AddLoadTask either
 * gives a new priority to a queued loader for the same local path, or creates a loader, enqueues
 * it and calls NotifyQueueChanged. NotifyQueueChanged dequeues and starts loaders while the
 * started count allows. Each loader's Completed event calls NotifyQueueChanged again and releases
 * its slot, so finished work pulls in queued work. A transaction from BeginTransaction holds back
 * starting until Commit, so many tasks can be queued before any of them start.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Events.IOC;
using Events.Logging;
using Events.Services.LazyLoad.Loaders;
using Events.Utils;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;

namespace Events.Services.LazyLoad
{
	[Implementation(Lazy = true, Scope = Scope.Singleton)]
	class LazyLoadImageService : ILazyLoadImageService
	{
        private const int MaxPrallelloaders = 10;
        /// <summary>
        /// Built with MaxPrallelloaders and wrapped by _loadTaskFactory, which CreateLoader passes
        /// to every loader so their tasks run under this scheduler.
        /// </summary>
        private readonly LimitedConcurrencyLevelTaskScheduler _scheduler;
        private readonly TaskFactory _loadTaskFactory;
	    private readonly IMvxFileStore _fileStore;
        private readonly ILogger _logger;

        /// <summary>
        /// Set while one thread drains the queue in NotifyQueueChanged; other callers wait on
        /// _notiyQueueChangedLocker until it is cleared and pulsed, so only one drain runs at a
        /// time.
        /// </summary>
        private volatile bool _notifyQueueLocked;
        /// <summary>
        /// While true, NotifyQueueChanged returns at once, so enqueued loaders stay queued until
        /// the transaction commits.
        /// </summary>
        private volatile bool _inTransaction;
        /// <summary>
        /// Incremented after each loader starts and decremented when it completes;
        /// NotifyQueueChanged compares it with MaxPrallelloaders to decide when to stop draining.
        /// </summary>
        private volatile int _loadersStarted;
        private readonly HeapPriorityQueue<ILoader> _loadersQueue = new HeapPriorityQueue<ILoader>(200);
        private readonly object _notiyQueueChangedLocker = new object();
        private readonly object _loadersStartedLock = new object();

        public LazyLoadImageService(IMvxFileStore fileStore, ILogger logger)
		{
			_fileStore = fileStore;
            _scheduler = new LimitedConcurrencyLevelTaskScheduler(MaxPrallelloaders);
            _loadTaskFactory = new TaskFactory(_scheduler);
            _logger = logger;
        }

		public void AddLoadTask(string url, string localPath, EventHandler completeHandler = null, int priority = 1, bool force=false, bool putToCache = false)
		{
		    // If a loader for the same local path is already queued, it only takes the new
		    // priority; the url, handler, force and cache flags of this call are dropped.
		    if (UpdateTaskPriority(localPath, priority))
		    {
                return;
		    }
		    ILoader loader = CreateLoader(url, localPath, force, putToCache);
		    loader.Priority = priority;
		    if (completeHandler != null)
		    {
		        loader.Completed += completeHandler;
		    }

            lock (_loadersQueue)
		    {
                _loadersQueue.Enqueue(loader, priority);
		    }
		    NotifyQueueChanged();		    
		}

	    private bool UpdateTaskPriority(string localPath, int priority)
	    {
	        bool result = false;
	        lock (_loadersQueue)
	        {
	            // Only loaders still waiting in the queue are found; a loader that was already
	            // dequeued and started is not, so a repeat request after start creates a new
	            // loader.
	            ILoader loader = _loadersQueue.FirstOrDefault(l => l.LocalPath == localPath);
	            if (loader != null)
	            {
	                _loadersQueue.UpdatePriority(loader, priority);
                    loader.Priority = priority;
                    result = true;
                    _logger.Debug("Priority updated for task {0} to value {1}", localPath, priority);
	            }
	        }
            return result;
	    }

	    public ILoaderTransaction BeginTransaction()
	    {
            lock (_notiyQueueChangedLocker)
	        {
	            _inTransaction = true;
	        }
	        return new Transaction(this);
	    }

        private void NotifyQueueChanged()
        {
            lock (_notiyQueueChangedLocker)
            {
                // Returning here leaves the queue untouched; Commit clears the flag and then
                // drains the queue.
                if (_inTransaction)
                {
                    return;
                }
                while (_notifyQueueLocked)
                {
                    Monitor.Wait(_notiyQueueChangedLocker);
                }
                _notifyQueueLocked = true;
            }
            try
            {
                // Loaders are started until the queue empties or the started count exceeds
                // MaxPrallelloaders; any left wait for a later Completed event or AddLoadTask
                // call.
                while (_loadersQueue.Count > 0 && _loadersStarted <= MaxPrallelloaders)
                {
                    ILoader loader = null;
                    lock (_loadersQueue)
                    {
                        loader = _loadersQueue.Dequeue();
                    }
                    if (loader != null)
                    {
                        loader.Start();
                        lock (_loadersStartedLock)
                        {
                            _loadersStarted++;
                        }
                    }
                }
            }
            finally
            {
                // The flag is cleared in finally, so an exception from a loader's Start cannot
                // leave later callers waiting forever.
                lock (_notiyQueueChangedLocker)
                {
                    _notifyQueueLocked = false;
                    Monitor.PulseAll(_notiyQueueChangedLocker);
                }
            }
        }

        private ILoader CreateLoader(string url, string localPath, bool force, bool putToCache)
        {
		    var loader = LoaderFactory.CreateLoader(url, localPath, _loadTaskFactory, _fileStore, force, putToCache);
		    // Subscribed before AddLoadTask adds the caller's handler, so on completion the queue
		    // drains and the count drops before the caller's handler runs.
		    loader.Completed += OnLoaderCompleted;
            return loader;
        }

	    private void OnLoaderCompleted(object sender, EventArgs e)
	    {
            // Draining runs before this loader's slot is released, so the loop still counts this
            // loader as started.
            NotifyQueueChanged();
	        lock (_loadersStartedLock)
	        {
	            _loadersStarted--;
	        }
	    }

	    private void OnLoaderDisposed(object sender, EventArgs e)
	    {
	        var loader = sender as ILoader;
	        loader.Completed -= OnLoaderCompleted;
	    }


        #region Implementation

	    /// <summary>
	    /// Returned by BeginTransaction. Commit clears _inTransaction and drains the queue in one
	    /// step under the notify lock. Dispose alone only clears the flag and starts nothing that
	    /// was queued in the meantime.
	    /// </summary>
	    class Transaction : ILoaderTransaction
	    {
            private readonly LazyLoadImageService _service;

            public Transaction(LazyLoadImageService service)
	        {
                _service = service;
            }

	        void ILoaderTransaction.Commit()
	        {
                lock (_service._notiyQueueChangedLocker)
                {
                    _service._inTransaction = false;
                    _service.NotifyQueueChanged();
                }
            }

	        void IDisposable.Dispose()
	        {
	            if (_service._inTransaction)
	            {
                    lock (_service._notiyQueueChangedLocker)
                    {
                        _service._inTransaction = false;
                    }
	            }
	        }
        }

        #endregion

    }
}
