using System;
using Newtonsoft.Json;

namespace Events.Components.Twitter
{
    /// <summary>
    /// A tweet read from the Twitter API JSON; TwitterParser sets Timestamp and Text.
    /// </summary>
    internal sealed class Tweet : ITweet
    {
        public Tweet()
        {
        }

        [JsonProperty("id_str")]
        public string Id { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonIgnore]
        public DateTime Timestamp { get; set; }

        [JsonProperty("user")]
        public TwitterUser _JUser { get; set; }

        [JsonIgnore]
        public ITwitterUser UserInfo
        {
            get { return _JUser; }
        }
    }
}
