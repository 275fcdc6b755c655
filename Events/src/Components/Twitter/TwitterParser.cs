/*
 * Turns Twitter API JSON into ITweet objects. Timeline data is a JSON array, and hashtag search
 * data is an object holding a statuses array; both map each element through ParseTweet and reverse
 * the order. The List methods materialize the lazy ones.
 */
using System;
using System.Globalization;
using System.Linq;
using Events.Logging;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Events.Components.Twitter
{
	public class TwitterParser
	{
		private const string TweetDateFormat = "ddd MMM dd HH:mm:ss zzzz yyyy";
		private readonly ILogger _logger;

		public TwitterParser(ILogger logger)
		{
			_logger = logger;
		}

		public TwitterParser()
		{
			_logger = LoggerFactory.Create<TwitterParser>();
		}

		public List<ITweet> ParseByTimeline(string data)
		{
			return ParseTimelineLazy(data).ToList();
		}

		public List<ITweet> ParseByHashtag(string data)
		{
			return ParseHashtagLazy(data).ToList();
		}

		public IEnumerable<ITweet> ParseTimelineLazy(string data)
		{
			// Null data gives an empty sequence; malformed JSON throws to the caller, unlike the
			// hashtag path.
			if (data != null)
			{
				var tokens = JToken.Parse(data);
				return tokens.Select(js => ParseTweet(js)).Reverse();
			}
			else
			{
				return Enumerable.Empty<ITweet>();
			}
		}

		public IEnumerable<ITweet> ParseHashtagLazy(string data)
		{
			// Parsing errors here, null data included, are logged and give an empty array.
			// Individual tweets are parsed only on enumeration, outside this try.
			try {
				var j = JObject.Parse(data);
				JToken statuses;
				if(!j.TryGetValue("statuses", out statuses))
					throw new TwitterException("No token statuses in received data");
				return statuses.Select(js => ParseTweet(js)).Reverse();
			}
			catch (Exception exc) {
				_logger.Error("Exception: " + exc);
                return new ITweet[0];
			}
		}

		public ITweet ParseTweet(string tweet)
		{
			return ParseTweet(JToken.Parse(tweet));
		}

		private ITweet ParseTweet(JToken jtweet)
		{
			// created_at follows the fixed English layout in TweetDateFormat; it is parsed with
			// the invariant culture and adjusted to UTC.
			var dateTime = jtweet.Value<string>("created_at");
			var tw = jtweet.ToObject<Tweet>();
			tw.Timestamp = DateTime.ParseExact(dateTime, TweetDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
			var src = jtweet ["retweeted_status"];
			// For retweets, the text is shown as RT @name: text, using the original author and
			// text.
			if (src != null)
				tw.Text = System.String.Format ("RT @{0}: {1}", src ["user"].Value<string>("screen_name"), src ["text"].Value<string>());
			else
				tw.Text = jtweet.Value<string>("text");
			return tw;
		}
	}
}
