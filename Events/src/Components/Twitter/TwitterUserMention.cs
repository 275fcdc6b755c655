/*
 * Mentioned user from tweet JSON, exposing its name fields as a TwitterUser and its indices as a
 * TweetEntityLocation.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Events.Components.Twitter
{
	internal class TwitterUserMention : ITwitterUserMention
	{
		[JsonIgnore]
		public ITwitterUser User
		{
			get 
			{
				return new TwitterUser 
				{
					Name = _JName,
					ScreenName = _JScreentName 
				};
			}
		}

		[JsonIgnore]
		public TweetEntityLocation Location {
			get {
				// Indices hold the start, then the end; without them a default location is
				// returned.
				if (Indicies != null)
					return new TweetEntityLocation{ Start = Indicies[0] , End = Indicies[1]};
				return new TweetEntityLocation();
			}
		}

		[JsonProperty("name")]
		public string _JName { get; set; }

		[JsonProperty("screen_name")]
		public string _JScreentName { get; set; }

		[JsonProperty("indices")]
		public List<int> Indicies { get; set; }
	}
}
