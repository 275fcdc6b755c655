// Stand-in for the app's Azure Mobile Services backend: tables over HTTP in the protocol of
// stubs/AzureMobileServices/MobileServiceClient.cs (see its top comment and /work/notes/protocols.md).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace BackendStandIn
{
    /// <summary>
    /// On a mobile host: GET/POST {url}tables/{T}, PATCH/DELETE {url}tables/{T}/{id}. Every request must carry
    /// "X-Application-Key" with one of server.json's azureApplicationKeys (else 401). Tables keep what clients push,
    /// for as long as the server runs; AttendeesV5 starts with data/attendees.json and any other table with
    /// data/tables/{T}.json. Worked out here as a backend would: Questions.LikeCount counts the question's
    /// QuestionLike rows, and SessionCalculatedRating is read-only, one row per session with the mean of its
    /// SessionRating rows. Strings of stored rows may carry {{...}} marks (see Data), filled in per request.
    /// </summary>
    public sealed class AzureTables
    {
        static readonly Regex TablePath = new Regex("^/tables/([A-Za-z0-9_]+)(?:/([^/]+))?/?$");
        static readonly string[] SystemFields = { "id", "createdAt", "updatedAt", "version", "deleted" };

        readonly Site _site;
        readonly object _lock = new object();
        readonly Dictionary<string, Dictionary<string, JsonObject>> _tables = new Dictionary<string, Dictionary<string, JsonObject>>(StringComparer.OrdinalIgnoreCase);
        DateTime _lastStamp;

        public AzureTables(Site site)
        {
            _site = site;
            lock (_lock)
            {
                // Seeded rows are stamped with their file's time, so that a new start changes none of them.
                var attendeesStamp = File.GetLastWriteTimeUtc(site.Data.FilePath("attendees.json"));
                foreach (var attendee in site.Data.Attendees)
                    Write("AttendeesV5", attendee.Id, AttendeeRow(attendee), false, attendeesStamp);
                var dir = site.Data.FilePath("tables");
                if (dir != null && Directory.Exists(dir))
                    foreach (var file in Directory.EnumerateFiles(dir, "*.json"))
                        foreach (var row in (JsonNode.Parse(File.ReadAllText(file)) as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                            Write(Path.GetFileNameWithoutExtension(file), (string)row["id"], (JsonObject)row.DeepClone(), false, File.GetLastWriteTimeUtc(file));
                foreach (var like in Rows("QuestionLike").ToList())
                    CountLikes((string)like["QuestionId"], true);
            }
        }

        public async Task<bool> Handle(Call call)
        {
            var match = TablePath.Match(call.Path);
            if (!match.Success) return false;
            var key = call.Http.Request.Headers["X-Application-Key"].ToString();
            if (_site.Data.AzureApplicationKeys.Count > 0 && !_site.Data.AzureApplicationKeys.Contains(key))
            {
                await call.Error(401, "Unknown application key.");
                return true;
            }
            var table = match.Groups[1].Value;
            var id = match.Groups[2].Success ? Uri.UnescapeDataString(match.Groups[2].Value) : null;
            var computed = string.Equals(table, "SessionCalculatedRating", StringComparison.OrdinalIgnoreCase);
            if (computed && !HttpMethods.IsGet(call.Method))
            {
                await call.Error(405, "SessionCalculatedRating is worked out from SessionRating and cannot be written.");
                return true;
            }

            if (HttpMethods.IsGet(call.Method))
            {
                var includeDeleted = string.Equals(call.Query("includeDeleted"), "true", StringComparison.OrdinalIgnoreCase);
                DateTime? after = null;
                var afterText = call.Query("updatedAt-after");
                if (!string.IsNullOrEmpty(afterText))
                    after = DateTime.Parse(afterText, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                List<JsonObject> rows;
                lock (_lock)
                    rows = (computed ? CalculatedRatings() : Rows(table)).Where(r => id == null || (string)r["id"] == id)
                        .Where(r => includeDeleted || (bool?)r["deleted"] != true)
                        .Where(r => after == null || Stamp(r) > after.Value)
                        .Select(r => Expand(call, r)).ToList();
                if (id != null && rows.Count == 0)
                    await call.Error(404, "No item " + id + " in " + table + ".");
                else if (id != null)
                    await call.Json(200, rows[0]);
                else
                    await call.Json(200, new JsonArray(rows.Cast<JsonNode>().ToArray()));
                return true;
            }
            if (HttpMethods.IsPost(call.Method) && id == null)
            {
                var item = await call.ReadJsonObject();
                var newId = (string)item["id"];
                JsonObject stored;
                lock (_lock)
                {
                    if (!string.IsNullOrEmpty(newId) && Rows(table).Any(r => (string)r["id"] == newId))
                        stored = null;
                    else
                        stored = Write(table, string.IsNullOrEmpty(newId) ? Guid.NewGuid().ToString() : newId, item, true);
                }
                if (stored == null)
                    await call.Error(409, "An item " + newId + " is already in " + table + ".");
                else
                    await call.Json(201, Expand(call, stored));
                return true;
            }
            if (HttpMethods.IsPatch(call.Method) && id != null)
            {
                var item = await call.ReadJsonObject();
                JsonObject stored;
                lock (_lock)
                    stored = Write(table, id, item, true);
                await call.Json(200, Expand(call, stored));
                return true;
            }
            if (HttpMethods.IsDelete(call.Method) && id != null)
            {
                JsonObject stored = null;
                // Deleting only marks the row deleted and keeps it, so reads with
                // includeDeleted=true still return it.
                lock (_lock)
                    if (Table(table).ContainsKey(id))
                        stored = Write(table, id, new JsonObject { ["deleted"] = true }, true);
                if (stored == null)
                    await call.Error(404, "No item " + id + " in " + table + ".");
                else
                    await call.Json(200, Expand(call, stored));
                return true;
            }
            await call.Error(405, call.Method + " is not served on " + call.Path + ".");
            return true;
        }

        /// <summary>
        /// Changes an attendee (as the networking pages and photo upload do) and its AttendeesV5 row.
        /// </summary>
        public void UpdateAttendee(AttendeeData attendee, Action<AttendeeData> change)
        {
            lock (_lock)
            {
                change(attendee);
                Write("AttendeesV5", attendee.Id, AttendeeRow(attendee), true);
            }
        }

        /// <summary>
        /// A copy of the rows of a table, as stored (marks not filled in).
        /// </summary>
        public List<JsonObject> Snapshot(string table)
        {
            lock (_lock)
                return Rows(table).Select(r => (JsonObject)r.DeepClone()).ToList();
        }

        static JsonObject AttendeeRow(AttendeeData a)
        {
            return new JsonObject
            {
                ["FirstName"] = a.FirstName,
                ["LastName"] = a.LastName,
                ["Company"] = a.Company,
                ["Position"] = a.Position,
                ["City"] = a.City,
                ["Description"] = a.Description,
                ["FacebookAccount"] = a.FacebookAccount,
                ["TwitterAccount"] = a.TwitterAccount,
                ["VkAccount"] = a.VkAccount,
                ["ImageUrl"] = a.ImageUrl,
                ["ThumbnailUrl"] = a.ThumbnailUrl,
                ["Phone"] = a.Phone,
                ["Email"] = a.Email,
                ["ChatIdentifier"] = string.IsNullOrEmpty(a.ChatUser) ? null : a.ChatUser + "@{{chat}}",
                ["Locale"] = a.Locale,
                ["SpeakerId"] = a.SpeakerId,
                ["ConferenceId"] = a.ConferenceId
            };
        }

        Dictionary<string, JsonObject> Table(string name)
        {
            if (!_tables.TryGetValue(name, out var table))
                _tables[name] = table = new Dictionary<string, JsonObject>();
            return table;
        }

        IEnumerable<JsonObject> Rows(string name) => Table(name).Values;

        /// <summary>
        /// Inserts or merges an item; system fields given by the client are ignored except "deleted". A seeded row
        /// takes the stamp it is given.
        /// </summary>
        JsonObject Write(string tableName, string id, JsonObject item, bool touchLikes, DateTime? seeded = null)
        {
            var table = Table(tableName);
            var now = seeded ?? NextStamp();
            if (!table.TryGetValue(id, out var stored))
            {
                stored = new JsonObject { ["id"] = id, ["createdAt"] = Format(now), ["deleted"] = false };
                table[id] = stored;
            }
            foreach (var pair in item.ToList())
            {
                if (SystemFields.Any(f => string.Equals(f, pair.Key, StringComparison.OrdinalIgnoreCase)))
                {
                    if (string.Equals(pair.Key, "deleted", StringComparison.OrdinalIgnoreCase))
                        stored["deleted"] = pair.Value?.GetValueKind() == System.Text.Json.JsonValueKind.True;
                    continue;
                }
                stored[pair.Key] = pair.Value?.DeepClone();
            }
            stored["updatedAt"] = Format(now);
            stored["version"] = Convert.ToBase64String(BitConverter.GetBytes(now.Ticks));
            if (touchLikes && string.Equals(tableName, "QuestionLike", StringComparison.OrdinalIgnoreCase))
                CountLikes((string)stored["QuestionId"]);
            return stored;
        }

        void CountLikes(string questionId, bool seeding = false)
        {
            if (questionId == null || !Table("Questions").TryGetValue(questionId, out var question)) return;
            var count = Rows("QuestionLike").Count(l => (string)l["QuestionId"] == questionId && (bool?)l["deleted"] != true);
            if ((int?)question["LikeCount"] != count)
                Write("Questions", questionId, new JsonObject { ["LikeCount"] = count }, false, seeding ? Stamp(question) : (DateTime?)null);
        }

        IEnumerable<JsonObject> CalculatedRatings()
        {
            return Rows("SessionRating").Where(r => (bool?)r["deleted"] != true && r["SessionId"] != null)
                .GroupBy(r => (int)r["SessionId"])
                .Select(g =>
                {
                    var newest = g.OrderBy(Stamp).Last();
                    return new JsonObject
                    {
                        ["id"] = g.Key.ToString(CultureInfo.InvariantCulture),
                        ["SessionId"] = g.Key,
                        ["Rating"] = (float)g.Average(r => (double)r["Rating"]),
                        ["createdAt"] = g.OrderBy(Stamp).First()["createdAt"]?.DeepClone(),
                        ["updatedAt"] = newest["updatedAt"]?.DeepClone(),
                        ["version"] = newest["version"]?.DeepClone(),
                        ["deleted"] = false
                    };
                });
        }

        static JsonObject Expand(Call call, JsonObject row)
        {
            var copy = (JsonObject)row.DeepClone();
            foreach (var pair in copy.ToList())
                if (pair.Value is JsonValue value && value.TryGetValue<string>(out var text) && text.Contains("{{"))
                    copy[pair.Key] = call.Expand(text);
            return copy;
        }

        static DateTime Stamp(JsonObject row) => DateTime.Parse((string)row["updatedAt"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);

        /// <summary>
        /// Strictly increasing, so that a pull after the newest time it saw misses no later write.
        /// </summary>
        DateTime NextStamp()
        {
            var now = DateTime.UtcNow;
            if (now <= _lastStamp) now = _lastStamp.AddTicks(1);
            _lastStamp = now;
            return now;
        }

        static string Format(DateTime time) => time.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ", CultureInfo.InvariantCulture);
    }
}
