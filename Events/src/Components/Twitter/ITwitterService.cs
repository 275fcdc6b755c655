using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Events.Components.Twitter
{
    /// <summary>
    /// A feed of tweets read page by page. The callback gets the tweets newest first, or null
    /// when the request failed; it may run on any thread.
    /// </summary>
    public interface ITwitterService
    {
        /// <summary>
        /// Tweets newer than sinceId; with a null sinceId, the newest tweets.
        /// </summary>
        Task FetchNewAsync(string sinceId, Action<IList<ITweet>> callback);

        /// <summary>
        /// Tweets older than earlierThanId.
        /// </summary>
        Task FetchOldAsync(string earlierThanId, Action<IList<ITweet>> callback);
    }
}
