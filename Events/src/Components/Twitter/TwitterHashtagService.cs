using System;
using System.Collections.Generic;
using Events.Logging;

namespace Events.Components.Twitter
{
    /// <summary>
    /// Tweets found by the search API for one hashtag, 30 a page.
    /// </summary>
    public class TwitterHashtagService : TwitterService, ITwitterHashtagService
    {
        public TwitterHashtagService(ILogger logger, string hashtag) : base(logger, hashtag)
        {
        }

        protected override Func<string, List<ITweet>> ServiceParseDelegate()
        {
            return _parser.ParseByHashtag;
        }

        protected override string PrepareNewQuery(string sinceId)
        {
            // A non-numeric id makes UInt64.Parse throw, as in the timeline service.
            return PrepareQuery(sinceId == null ? string.Empty : "&since_id=" + ulong.Parse(sinceId));
        }

        protected override string PrepareOldQuery(string earlierThanId)
        {
            return PrepareQuery(maxIdStringParam(earlierThanId));
        }

        /// <summary>
        /// The hashtag may be configured with or without its '#'.
        /// </summary>
        private string PrepareQuery(string addition)
        {
            var tag = "#" + (_query ?? string.Empty).TrimStart('#');
            return "https://api.twitter.com/1.1/search/tweets.json?q=" + Uri.EscapeDataString(tag) + addition + "&count=30";
        }
    }
}
