using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Events.Logging;

namespace Events.Components.Twitter
{
    /// <summary>
    /// Reads a Twitter feed through app-only authentication and keeps every tweet read in a cache,
    /// newest first, so a list that is shown again starts from the cache. Subclasses build the
    /// queries and pick the parser.
    /// </summary>
    public abstract class TwitterService : ITwitterService
    {
        protected readonly ILogger _logger;
        protected readonly string _query;
        protected readonly TwitterParser _parser;

        private readonly TwitterAuthenticator _authenticator;
        private readonly ManualResetEvent _cacheReady = new ManualResetEvent(false);
        private readonly TweetCache _cache;
        private readonly object _warmUpLock = new object();
        private Task _warmUp;

        protected TwitterService(ILogger logger, string query)
        {
            _logger = logger;
            _query = query;
            _parser = new TwitterParser(logger);
            _authenticator = new TwitterAuthenticator(logger);
            _cache = new TweetCache(_cacheReady);
        }

        /// <summary>
        /// Number of cached tweets; 0 until the warm-up has finished.
        /// </summary>
        public int BufferCount
        {
            get { return _cacheReady.WaitOne(0) ? _cache.Cache.Count : 0; }
        }

        public Task WurmUpCache()
        {
            lock (_warmUpLock)
            {
                return _warmUp ?? (_warmUp = WarmUpAsync());
            }
        }

        private async Task WarmUpAsync()
        {
            try
            {
                var tweets = await LoadAsync(PrepareNewQuery(null)).ConfigureAwait(false);
                if (tweets != null)
                {
                    _cache.AddToBegin(tweets);
                }
            }
            finally
            {
                _cacheReady.Set();
            }
        }

        public async Task FetchNewAsync(string sinceId, Action<IList<ITweet>> callback)
        {
            // An empty list starts from the cache when the warm-up found tweets.
            if (sinceId == null)
            {
                await WurmUpCache().ConfigureAwait(false);
                var cached = _cache.Cache;
                if (cached.Count > 0)
                {
                    callback(cached);
                    return;
                }
            }

            var tweets = await LoadAsync(PrepareNewQuery(sinceId)).ConfigureAwait(false);
            if (tweets != null)
            {
                _cache.AddToBegin(tweets);
            }
            callback(NewestFirst(tweets));
        }

        public async Task FetchOldAsync(string earlierThanId, Action<IList<ITweet>> callback)
        {
            var tweets = await LoadAsync(PrepareOldQuery(earlierThanId)).ConfigureAwait(false);
            if (tweets != null)
            {
                _cache.AddToEnd(tweets);
            }
            callback(NewestFirst(tweets));
        }

        /// <summary>
        /// The parsers give a page oldest first.
        /// </summary>
        private static IList<ITweet> NewestFirst(List<ITweet> tweets)
        {
            return tweets == null ? null : Enumerable.Reverse(tweets).ToList();
        }

        /// <summary>
        /// Returns null when the request or the parsing fails.
        /// </summary>
        private async Task<List<ITweet>> LoadAsync(string query)
        {
            try
            {
                var response = await _authenticator.SendAppSignedRequestAsync(query, CancellationToken.None).ConfigureAwait(false);
                return response == null ? null : ServiceParseDelegate()(response);
            }
            catch (Exception exc)
            {
                _logger.Warning("Twitter request failed: {0}", exc.Message);
                return null;
            }
        }

        protected abstract Func<string, List<ITweet>> ServiceParseDelegate();

        /// <summary>
        /// Query for tweets newer than sinceId, or the newest ones when it is null.
        /// </summary>
        protected abstract string PrepareNewQuery(string sinceId);

        protected abstract string PrepareOldQuery(string earlierThanId);

        /// <summary>
        /// Query addition for tweets older than the given id ("&amp;max_id=" the id less one, as
        /// max_id itself is included); empty for a null id.
        /// </summary>
        protected string maxIdStringParam(string earlierThanId)
        {
            if (earlierThanId == null)
            {
                return string.Empty;
            }
            return "&max_id=" + (ulong.Parse(earlierThanId) - 1);
        }
    }
}
