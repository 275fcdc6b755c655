/*
 * Twitter user fields read from JSON.
 */
using System;
using Newtonsoft.Json;

namespace Events.Components.Twitter
{
	internal class TwitterUser : ITwitterUser
	{


		public TwitterUser()
		{
		}

		[JsonProperty("name")]
		public string Name { get; set;}

		[JsonProperty("screen_name")]
		public string ScreenName { get; set;}

		[JsonProperty("profile_image_url_https")]
		public string _JImageUrl { get; set; }

		[JsonIgnore]
		public Uri ImageUrl
		{
		// Swaps the _normal size suffix for _reasonably_small to get a larger profile image; this
		// throws when _JImageUrl is null.
		get	
			{ return new Uri(_JImageUrl.Replace("_normal", "_reasonably_small"));}
		}
	}
}
