/*
 * Holds an ordered list of tweets that writers change under a private lock and readers copy
 * through the Cache property. A read first waits on a ManualResetEvent. With the first constructor
 * the caller supplies that event, so reads block until it is signalled; the collection constructor
 * creates it already signalled. After each read the event is set again, so once open it stays
 * open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Events.Components.Twitter
{
    public class TweetCache
    {
        private IList<ITweet> _cache;
        private readonly ManualResetEvent _resultAwaiter;

        object locker = new object();


        public TweetCache(ManualResetEvent resultAwaiter)
        {
            _cache = new List<ITweet>();
            _resultAwaiter = resultAwaiter;
        }

        public TweetCache(ICollection<ITweet> tweets)
        {
            _cache = new List<ITweet>();
            _resultAwaiter = new ManualResetEvent(true);

            var index = 0;

            lock (locker)
            {
                foreach (var tweet in tweets)
                {
                    // Inserting at a running index appends, so the tweets keep the collection's
                    // order.
                    _cache.Insert(index, tweet);
                    ++index;
                }
            }
        }

        #region Properties

        public IList<ITweet> Cache
        {
            get
            {
                _resultAwaiter.WaitOne();
                // Callers get a snapshot copy; changing it does not change the cache.
                var result = _cache.ToList();
                _resultAwaiter.Set();

                return result;
            }
            // Replaces the list reference itself, so the given list becomes the cache.
            internal set { _cache = value; }
        }

        #endregion

        #region Public methods

        public void AddToBegin(IList<ITweet> tweets)
        {
            lock (locker)
            {
                foreach (var tweet in tweets)
                {
                    // Inserting each item at position zero reverses the batch: adding [a, b] to
                    // [x] gives [b, a, x].
                    _cache.Insert(0, tweet);
                }
            }
        }

        public void AddToEnd(IList<ITweet> tweets)
        {
            var leftCount = _cache.Count;

            lock (locker)
            {
                // The batch is appended backwards: adding [a, b] to [x] gives [x, b, a].
                foreach (var tweet in tweets.Reverse())
                {
                    _cache.Add(tweet);
                }
            }
        }

        public void Add(IList<ITweet> tweets)
        {
            lock (locker)
            {
                foreach (var tweet in tweets)
                {
                    // Unlike AddToEnd, this keeps the batch order: adding [a, b] to [x] gives [x,
                    // a, b].
                    _cache.Add(tweet);
                }
            }
        }

        public void Clear()
        {
            lock (locker)
            {
                _cache.Clear();
            }
        }

        #endregion
    }
}
