// Stand-in for the app's blob storage: the per-conference update folders, images and uploaded photos.

using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace BackendStandIn
{
    /// <summary>
    /// On a storage host:
    ///   GET /event-{id}/{locale}/{version}/{file}  the file of data/conferences/{id}/content/{locale}/ (the version
    ///       is not kept apart; a locale the conference does not have, such as the folder names "ru-RU" and "ru-pp"
    ///       that the app builds itself for published and preview content, is its first locale), with:
    ///       ConferenceInfo.json  made here: {"updateServerPaths": [folder URL], "dataVersion": newest file time or
    ///                            meeting change of the conference}
    ///       Timezone.txt         made here: the conference's time zone as TimeZoneInfo.ToSerializedString()
    ///       {name}.zip           the folder {name}/ zipped, when there is no such file
    ///   GET /images/{file}    data/images/
    ///   GET /uploads/{file}   photos uploaded through the networking API
    /// Text files have their {{...}} marks filled in (see Data).
    /// </summary>
    public sealed class ContentEndpoints
    {
        static readonly Regex EventFile = new Regex("^/event-(\\d+)/([^/]+)/([^/]+)/(.+)$");

        readonly Site _site;

        public ContentEndpoints(Site site)
        {
            _site = site;
        }

        public async Task<bool> Handle(Call call)
        {
            if (!HttpMethods.IsGet(call.Method) && !HttpMethods.IsHead(call.Method)) return false;
            var path = Uri.UnescapeDataString(call.Path);
            var match = EventFile.Match(path);
            if (match.Success)
            {
                var conference = _site.Data.Conference(int.Parse(match.Groups[1].Value));
                if (conference == null) return false;
                var locales = conference.Locales ?? new System.Collections.Generic.List<string> { "en" };
                var locale = locales.FirstOrDefault(l => string.Equals(l, match.Groups[2].Value, StringComparison.OrdinalIgnoreCase)) ?? locales[0];
                var folderUrl = call.Url("storage") + "/event-" + conference.Id + "/" + match.Groups[2].Value + "/" + match.Groups[3].Value;
                return await ServeConferenceFile(call, conference, _site.Data.ContentDir(conference.Id, locale), match.Groups[4].Value, folderUrl);
            }
            if (path.StartsWith("/images/", StringComparison.Ordinal))
                return await ServeFile(call, _site.Data.FilePath("images", path.Substring("/images/".Length)), null);
            if (path.StartsWith("/uploads/", StringComparison.Ordinal))
            {
                var bytes = _site.Api.Upload(path.Substring("/uploads/".Length));
                if (bytes == null) return false;
                await call.Bytes(200, bytes, Call.ContentType(path));
                return true;
            }
            return false;
        }

        async Task<bool> ServeConferenceFile(Call call, ConferenceData conference, string dir, string file, string folderUrl)
        {
            if (dir == null || !Directory.Exists(dir)) return false;
            switch (file)
            {
                case "ConferenceInfo.json":
                    var newest = Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories).Select(File.GetLastWriteTimeUtc).DefaultIfEmpty(DateTime.UnixEpoch).Max();
                    lock (_site.Data.Meetings)
                        newest = _site.Data.Meetings.Where(m => m.ConferenceId == conference.Id).Select(m => m.Changed).Append(newest).Max();
                    await call.Json(200, new JsonObject
                    {
                        ["updateServerPaths"] = new JsonArray(folderUrl),
                        ["dataVersion"] = newest.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture)
                    });
                    return true;
                case "Timezone.txt":
                    await call.Text(200, TimeZone(conference).ToSerializedString(), "text/plain; charset=utf-8");
                    return true;
            }
            var path = Path.GetFullPath(Path.Combine(dir, file));
            if (!path.StartsWith(dir + Path.DirectorySeparatorChar, StringComparison.Ordinal)) return false;
            if (!File.Exists(path) && path.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) && Directory.Exists(path.Substring(0, path.Length - 4)))
            {
                await call.Bytes(200, Zip(path.Substring(0, path.Length - 4)), "application/zip");
                return true;
            }
            return await ServeFile(call, path, folderUrl);
        }

        async Task<bool> ServeFile(Call call, string path, string folderUrl)
        {
            if (path == null || !File.Exists(path)) return false;
            if (Call.IsText(path))
                await call.Text(200, call.Expand(File.ReadAllText(path), folderUrl), Call.ContentType(path));
            else
                await call.Bytes(200, File.ReadAllBytes(path), Call.ContentType(path));
            return true;
        }

        public static TimeZoneInfo TimeZone(ConferenceData conference)
        {
            try
            {
                var zone = TimeZoneInfo.FindSystemTimeZoneById(conference.TimeZone);
                // With its rule in force only: the system's own list of rules does not read back through FromSerializedString.
                var rule = zone.GetAdjustmentRules().LastOrDefault(r => r.DateEnd == DateTime.MaxValue.Date);
                return TimeZoneInfo.CreateCustomTimeZone(zone.Id, zone.BaseUtcOffset, zone.DisplayName, zone.StandardName, zone.DaylightName, rule == null ? null
                    : new[] { TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(DateTime.MinValue.Date, DateTime.MaxValue.Date, rule.DaylightDelta, rule.DaylightTransitionStart, rule.DaylightTransitionEnd) });
            }
            catch (Exception e) when (e is TimeZoneNotFoundException || e is InvalidTimeZoneException || e is ArgumentNullException)
            {
                var offset = TimeSpan.Parse((conference.UtcOffset ?? "00:00").TrimStart('+'), CultureInfo.InvariantCulture);
                if ((conference.UtcOffset ?? string.Empty).StartsWith("-", StringComparison.Ordinal)) offset = -offset.Duration();
                var id = conference.TimeZone ?? "Conference";
                return TimeZoneInfo.CreateCustomTimeZone(id, offset, id, id);
            }
        }

        static byte[] Zip(string folder)
        {
            using (var memory = new MemoryStream())
            {
                using (var zip = new ZipArchive(memory, ZipArchiveMode.Create, true, Encoding.UTF8))
                {
                    foreach (var file in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        var entry = zip.CreateEntry(Path.GetRelativePath(folder, file).Replace('\\', '/'));
                        using (var target = entry.Open())
                        using (var source = File.OpenRead(file))
                            source.CopyTo(target);
                    }
                }
                return memory.ToArray();
            }
        }
    }
}
