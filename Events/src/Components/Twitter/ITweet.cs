using System;

namespace Events.Components.Twitter
{
    public interface ITweet
    {
        string Id { get; }

        string Text { get; }

        /// <summary>
        /// When the tweet was posted, in UTC.
        /// </summary>
        DateTime Timestamp { get; }

        ITwitterUser UserInfo { get; }
    }
}
