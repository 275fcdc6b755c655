// Stand-in for the Twitter API the news feed reads (app-only token, user timeline, hashtag search) and its images.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace BackendStandIn
{
    /// <summary>
    /// On a twitter host:
    ///   POST /oauth2/token  Authorization: Basic base64(key:secret), body grant_type=client_credentials
    ///                       -> {"token_type": "bearer", "access_token"}; 403 {"errors": [..]} without such credentials
    ///   GET  /1.1/statuses/user_timeline.json?screen_name=..&since_id=..&max_id=..&count=..  -> [tweet], newest first
    ///   GET  /1.1/search/tweets.json?q=%23tag&since_id=..&max_id=..&count=..  -> {"statuses": [tweet], "search_metadata"}
    ///   Both need "Authorization: Bearer {a token issued here}" (else 401).
    /// On a twitterImages host: GET /profile_images/{name}_{size}.png -> data/images/{name}.png.
    /// Tweets come from data/tweets.json, read for each request; their entities (hashtags, user_mentions, urls, with
    /// indices) are worked out from the text.
    /// </summary>
    public sealed class TwitterEndpoints
    {
        readonly Site _site;
        readonly HashSet<string> _tokens = new HashSet<string>();

        public TwitterEndpoints(Site site)
        {
            _site = site;
        }

        public async Task<bool> Handle(Call call)
        {
            var path = call.Path;
            if (call.Role.Role == "twitterImages")
            {
                if (!path.StartsWith("/profile_images/", StringComparison.Ordinal)) return false;
                // Every size suffix is dropped, so all sizes get the same stored file, unlike
                // Twitter, which serves each size scaled to its own dimensions.
                var name = Regex.Replace(path.Substring("/profile_images/".Length), "_(normal|bigger|mini|reasonably_small)(?=\\.[a-z]+$)", string.Empty);
                var file = _site.Data.FilePath("images", name);
                if (file == null || !System.IO.File.Exists(file)) return false;
                await call.Bytes(200, System.IO.File.ReadAllBytes(file), Call.ContentType(file));
                return true;
            }
            if (path == "/oauth2/token" && HttpMethods.IsPost(call.Method))
            {
                await Token(call);
                return true;
            }
            var timeline = path == "/1.1/statuses/user_timeline.json";
            var search = path == "/1.1/search/tweets.json";
            if (!(timeline || search) || !HttpMethods.IsGet(call.Method)) return false;
            var bearer = Regex.Match(call.Http.Request.Headers["Authorization"].ToString(), "^Bearer\\s+(\\S+)$");
            bool known;
            lock (_tokens)
                known = bearer.Success && _tokens.Contains(bearer.Groups[1].Value);
            if (!known)
            {
                await TwitterError(call, 401, 89, "Invalid or expired token.");
                return true;
            }
            var feed = _site.Data.ReadTweets();
            IEnumerable<TweetData> tweets = feed.Tweets;
            if (timeline)
            {
                var screenName = call.Query("screen_name").TrimStart('@');
                if (!feed.Users.Keys.Any(u => string.Equals(u, screenName, StringComparison.OrdinalIgnoreCase)))
                {
                    await TwitterError(call, 404, 34, "Sorry, that page does not exist.");
                    return true;
                }
                tweets = tweets.Where(t => string.Equals(t.User, screenName, StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                var words = call.Query("q").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Search only requires each space-separated word to appear as a whole word,
                // case-insensitively; Twitter's query operators such as OR, quotes or from: are
                // not understood.
                tweets = tweets.Where(t => words.All(w => Regex.IsMatch(Text(feed, t), "(^|[^\\w])" + Regex.Escape(w) + "($|[^\\w])", RegexOptions.IgnoreCase)));
            }
            if (ulong.TryParse(call.Query("since_id"), out var since)) tweets = tweets.Where(t => ulong.Parse(t.Id) > since);
            if (ulong.TryParse(call.Query("max_id"), out var max)) tweets = tweets.Where(t => ulong.Parse(t.Id) <= max);
            // Search shares the timeline's default of 20 and cap of 200, whereas Twitter's search
            // defaults to 15 and caps at 100.
            var count = int.TryParse(call.Query("count"), out var c) ? Math.Max(1, Math.Min(200, c)) : 20;
            var page = new JsonArray(tweets.OrderByDescending(t => ulong.Parse(t.Id)).Take(count).Select(t => (JsonNode)TweetJson(feed, t)).ToArray());
            if (timeline)
                await call.Json(200, page);
            else
                await call.Json(200, new JsonObject
                {
                    ["statuses"] = page,
                    ["search_metadata"] = new JsonObject { ["count"] = page.Count, ["query"] = call.Query("q") }
                });
            return true;
        }

        async Task Token(Call call)
        {
            var basic = Regex.Match(call.Http.Request.Headers["Authorization"].ToString(), "^Basic\\s+(\\S+)$");
            string credentials = null;
            if (basic.Success)
                try { credentials = Encoding.UTF8.GetString(Convert.FromBase64String(basic.Groups[1].Value)); } catch (FormatException) { }
            var body = await call.ReadBody();
            var parts = credentials?.Split(':');
            // Any non-empty key and secret pass, unlike Twitter, which checks them against a
            // registered app.
            if (parts == null || parts.Length != 2 || parts[0].Length == 0 || parts[1].Length == 0 || body.Trim() != "grant_type=client_credentials")
            {
                await TwitterError(call, 403, 99, "Unable to verify your credentials");
                return;
            }
            // Each request makes a new token that never expires; Twitter returns the same bearer
            // token for an app until it is invalidated.
            var token = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            lock (_tokens)
                _tokens.Add(token);
            await call.Json(200, new JsonObject { ["token_type"] = "bearer", ["access_token"] = token });
        }

        static Task TwitterError(Call call, int status, int code, string message)
        {
            return call.Json(status, new JsonObject { ["errors"] = new JsonArray(new JsonObject { ["code"] = code, ["message"] = message }) });
        }

        string Text(TweetsData feed, TweetData tweet)
        {
            var original = tweet.RetweetOf == null ? null : feed.Tweets.FirstOrDefault(t => t.Id == tweet.RetweetOf);
            return original == null ? tweet.Text : "RT @" + original.User + ": " + original.Text;
        }

        JsonObject TweetJson(TweetsData feed, TweetData tweet)
        {
            var text = Text(feed, tweet);
            var json = new JsonObject
            {
                ["created_at"] = tweet.CreatedAt.ToUniversalTime().ToString("ddd MMM dd HH:mm:ss +0000 yyyy", CultureInfo.InvariantCulture),
                ["id"] = ulong.Parse(tweet.Id),
                ["id_str"] = tweet.Id,
                ["text"] = text,
                ["user"] = UserJson(feed, tweet.User),
                ["entities"] = Entities(feed, text)
            };
            var original = tweet.RetweetOf == null ? null : feed.Tweets.FirstOrDefault(t => t.Id == tweet.RetweetOf);
            if (original != null)
                json["retweeted_status"] = TweetJson(feed, original);
            return json;
        }

        JsonObject UserJson(TweetsData feed, string screenName)
        {
            var pair = feed.Users.FirstOrDefault(u => string.Equals(u.Key, screenName, StringComparison.OrdinalIgnoreCase));
            // The user id is a hash of the screen name; .NET randomizes string hashes per process,
            // so ids change from one server run to the next.
            var id = (ulong)Math.Abs((long)StringComparer.OrdinalIgnoreCase.GetHashCode(screenName));
            return new JsonObject
            {
                ["id"] = id,
                ["id_str"] = id.ToString(CultureInfo.InvariantCulture),
                ["name"] = pair.Value?.Name ?? screenName,
                ["screen_name"] = pair.Key ?? screenName,
                ["profile_image_url_https"] = pair.Value?.Image
            };
        }

        JsonObject Entities(TweetsData feed, string text)
        {
            var hashtags = new JsonArray();
            foreach (Match m in Regex.Matches(text, "(?<![\\w&])#(\\w+)"))
                hashtags.Add(new JsonObject { ["text"] = m.Groups[1].Value, ["indices"] = Indices(m) });
            var mentions = new JsonArray();
            foreach (Match m in Regex.Matches(text, "(?<!\\w)@(\\w+)"))
            {
                var user = UserJson(feed, m.Groups[1].Value);
                mentions.Add(new JsonObject
                {
                    ["screen_name"] = user["screen_name"]?.DeepClone(),
                    ["name"] = user["name"]?.DeepClone(),
                    ["id"] = user["id"]?.DeepClone(),
                    ["id_str"] = user["id_str"]?.DeepClone(),
                    ["indices"] = Indices(m)
                });
            }
            var urls = new JsonArray();
            foreach (Match m in Regex.Matches(text, "https?://[^\\s]+"))
                urls.Add(new JsonObject
                {
                    ["url"] = m.Value,
                    ["expanded_url"] = m.Value,
                    ["display_url"] = Regex.Replace(m.Value, "^https?://", string.Empty),
                    ["indices"] = Indices(m)
                });
            return new JsonObject { ["hashtags"] = hashtags, ["user_mentions"] = mentions, ["urls"] = urls };
        }

        static JsonArray Indices(Match m) => new JsonArray(m.Index, m.Index + m.Length);
    }
}
