/*
 * Holds a hashtag entity from tweet JSON; its start and end indices become a TweetEntityLocation,
 * which is left at its default when no indices were deserialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Events.Components.Twitter
{
    public struct TweetHashtag
    {
        [JsonProperty("text")]
        private string Text { get; set; }

        [JsonProperty("indices")]
        internal List<int> Indicies { get; set; }

        [JsonIgnore]
        private TweetEntityLocation Location
        {
            get
            {
                if (Indicies != null)
                    return new TweetEntityLocation { Start = Indicies[0], End = Indicies[1] };
                return new TweetEntityLocation();
            }
        }
    }
}
