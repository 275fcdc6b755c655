/*
 * Filters an in-memory array on a background task factory and hands the matching items to a
 * caller-supplied handler on the main thread. StartUpdate records the newest search term, marks
 * the state as Searching and queues StartSearch. StartSearch loads or reuses the item array,
 * narrows the previous result when the new term extends the old one, and drops its result if a
 * newer term has been recorded since. CancelAllUpdates and Dispose cancel and discard one shared
 * CancellationTokenSource, so searches queued before that are silenced. The handler runs only for
 * a search that is still the latest and uncancelled, and only then does the state return to Idle.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Events.Logging;
using MvvmCross.Platform.Core;

namespace Events
{
    /// <summary>
    /// Controls search process in collection on background Task, restarts it on adding characters to 
    /// search string and passes results to main thread.
    /// Search consists of two phases - getting items and checking conformance to filter.
    /// To cancel search background task correctly resultHandler should finish it's work as fast as possible. 
    /// </summary>
    /// <typeparam name="T">Type of collection items</typeparam>
    public class CollectionSearchController<T> : IDisposable 
    {
        private readonly Func<T, string[], bool> _predicate;
        private readonly Func<T[]> _itemsProvider;
        private readonly IMvxMainThreadDispatcher _dispatcher;
        private readonly ILogger _logger;
        /// <summary>
        /// All searches go through this one factory, whose scheduler is built with an argument of
        /// 1. The cache fields below are read and written only inside StartSearch, without the
        /// lock.
        /// </summary>
        private readonly TaskFactory _taskFactory;
        /// <summary>
        /// Guards the search state, the latest term and the cancellation source, which are used
        /// from both the caller's thread and the background task.
        /// </summary>
        private readonly object _lock;

        /// <summary>
        /// Result and term of the last completed non-empty filter, reused when the next term
        /// extends this one; cleared on empty filters and on cancellation.
        /// </summary>
        private T[] _prevFilteredItems;
        private string _prevSearchTerm;

        private CancellationTokenSource _cancellationSource;
        private CollectionSearchControllerState _searchState;
        private string _latestSearchTerm;

        private T[] _allItems;

        /// <param name="itemsProvider">Source collection, should return immutable collection</param>
		/// <param name="dispatcher">Invokes result handling on ui thread</param>
        /// <param name="predicate">Function that determines items that passes filter</param>
		public CollectionSearchController (Func<T[]> itemsProvider, IMvxMainThreadDispatcher dispatcher, Func<T, string[], bool> predicate)
        {
            _itemsProvider = itemsProvider;
            _predicate = predicate;
            _dispatcher = dispatcher;
            _logger = LoggerFactory.Create<CollectionSearchController<T>> ();
            _taskFactory = new TaskFactory (new LimitedConcurrencyLevelTaskScheduler (1));
            _lock = new object ();
        }

        public CollectionSearchControllerState SearchState
        {
            get
            {
                lock (_lock)
                {
                    return _searchState;
                }
            }
            private set
            {
                lock (_lock)
                {
                    _searchState = value;
                }
            }
        }
        
        public void StartUpdate (string searchTerm, Action<T []> resultHandler)
        {
            StartUpdate (searchTerm, false, resultHandler);
        }
        
        /// <param name="updateItems">Pass true if itemsProvider could return updated items since last search</param>
        public void StartUpdate (string searchTerm, bool updateItems, Action<T []> resultHandler)
        {
            _logger.Debug ("StartUpdate for search string: {0}", searchTerm);

            // Reuses the current source if there is one, so a new search does not cancel earlier
            // ones; the latest-term check in StartSearch drops those instead.
            var token = CreateCancellationToken ();

            // Set before queuing so any search still running sees that it is no longer the newest.
            LatestSearchTerm = searchTerm;
            SearchState = CollectionSearchControllerState.Searching;
            
            _taskFactory.StartNew (() => StartSearch (searchTerm, updateItems, resultHandler, token)).ConfigureAwait (continueOnCapturedContext: false);
        }
        
        public void CancelAllUpdates ()
        {
            _logger.Debug ("CancelAllUpdates");
            CancelAllTasks ();
        }

        public void Dispose ()
        {
            CancelAllTasks ();
        }

        private string LatestSearchTerm
        {
            get
            {
                lock (_lock)
                {
                    return _latestSearchTerm;
                }
            }
            set
            {
                lock (_lock)
                {
                    _latestSearchTerm = value;
                }
            }
        }
        
        private void StartSearch (string filter, bool updateItems, Action<T []> resultHandler, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                _prevFilteredItems = null;
                _prevSearchTerm = null;
                
                return;
            }

            // Items are loaded on the first search and afterwards only when updateItems is true.
            if (_allItems == null || updateItems)
            {
                _allItems = _itemsProvider ();
            }

            if (updateItems)
            {
                // A narrowed result taken from the older items could miss new ones, so the next
                // filter starts from the full array.
                _prevFilteredItems = null;
            }

            T[] result = null;
                        
            if (string.IsNullOrEmpty (filter))
            {
                result = _allItems;
                
                _prevFilteredItems = null;
                _prevSearchTerm = null;
            }
            else
            {
                T[] filteringAgainst = null;
                
                // When the new term extends the previous one, only the previous matches are
                // tested: if "ma" kept 5 of 40 items, "mar" checks just those 5.
                if (!string.IsNullOrEmpty (_prevSearchTerm) && filter.StartsWith (_prevSearchTerm) && _prevFilteredItems != null)
                {
                    filteringAgainst = _prevFilteredItems;
                }
                else
                {
                    filteringAgainst = _allItems;
                }
    
                // Example: " Jo Smith" becomes the tokens "jo" and "smith", and the predicate
                // receives both tokens for every item.
                var tokens = filter
                    .Trim()
                    .ToLower()
                    .Split (' ');
                
                result = filteringAgainst
                    .Where (c => _predicate (c, tokens))
                    .ToArray ();
                
                _prevFilteredItems = result;
                _prevSearchTerm = filter;
            }

            var latestTerm = LatestSearchTerm;

            // A newer StartUpdate has replaced the term, so this result is discarded; the cache
            // set above is kept and can seed the newer search.
            if (latestTerm != filter)
            {
                return;
            }

            // Cancellation also clears the cache, so the first search after CancelAllUpdates
            // starts from the full array.
            if (token.IsCancellationRequested)
            {
                _prevFilteredItems = null;
                _prevSearchTerm = null;
                
                return;
            }

            _dispatcher.RequestMainThreadAction (() =>
            {
                // Checked again on the main thread because CancelAllUpdates may run between
                // dispatch and execution.
                if (!token.IsCancellationRequested)
                {
                    _logger.Debug ("Completed search for string: {0} number of items: {1}", filter, result.Count ());
                    SearchState = CollectionSearchControllerState.Idle;
                    resultHandler (result);
                }
            }
            );
        }

        private CancellationToken CreateCancellationToken ()
        {
            lock (_lock)
            {
                if (_cancellationSource == null)
                {
                    _cancellationSource = new CancellationTokenSource ();
                }

                return _cancellationSource.Token;
            }
        }
        
        private void CancelAllTasks ()
        {
            lock (_lock)
            {
                if (_cancellationSource != null)
                {
                    _cancellationSource.Cancel ();
                    // Dropped so the next StartUpdate gets a new, uncancelled token, while tokens
                    // already handed out stay cancelled.
                    _cancellationSource = null;
                }
            }
        }
    }
}
