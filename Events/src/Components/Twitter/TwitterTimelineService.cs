/*
 * Supplies the base TwitterService overrides for a user timeline: the timeline parser and URLs for
 * older and newer pages, which differ only in the id parameter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Events.Logging;

namespace Events.Components.Twitter
{
	public class TwitterTimelineService : TwitterService, ITwitterTimelineService
	{
		public TwitterTimelineService (ILogger logger, String query) : base (logger, query)
		{

		}
		protected override Func<String, List<ITweet>> ServiceParseDelegate ()
		{
			return _parser.ParseByTimeline;
		}
		protected override string PrepareOldQuery (String earlierThanId)
		{
			var id = maxIdStringParam (earlierThanId);
			return PrepareQuery (_query, id);
		}
		protected override String PrepareNewQuery (String since_id)
		{
			// With no since_id the addition stays empty, so the URL carries no lower id bound.
			var url = String.Empty;
			if (since_id != null) {
				// Parsing rejects non-numeric ids with an exception; "123" gives "&since_id=123".
				var uid = UInt64.Parse (since_id);
				url = "&since_id=" + uid;
			}
			var query = PrepareQuery (_query, url);
			return query;
		}
		/// <summary>
		/// The tag becomes the screen_name, and each request asks for 30 tweets.
		/// </summary>
		String PrepareQuery (String tag, String addition)
		{
			var query = new StringBuilder("https://api.twitter.com/1.1/statuses/user_timeline.json?");

			query.AppendFormat ("screen_name={0}",tag);
			query.Append (addition);
			query.Append ("&count=30");
			return query.ToString ();
		}
	}
}
