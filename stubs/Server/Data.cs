// Stand-in for the app's backend databases: what the backend stand-in serves, read from its data folder.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace BackendStandIn
{
    /// <summary>
    /// The data folder:
    ///   server.json       hosts by role and environment, applications and their sections, Azure application keys,
    ///                     the meeting status numbers the networking pages pass to the app's JS bridge
    ///   conferences.json  the conferences (list entry, access code, preview PIN, time zone, content locales)
    ///   attendees.json    attendees with their networking PIN, chat user and permissions (seed of AttendeesV5)
    ///   meetings.json     networking meetings between attendees (by speaker id)
    ///   tweets.json       news feed users and tweets
    ///   social.json       accounts of the social networks the sign-ins use (VK, Facebook), found by access token
    ///   tables/{T}.json   seed rows of other Azure tables
    ///   images/, pages/   shared images and plain pages
    ///   conferences/{id}/content/{locale}/  the update folder of a conference (files named as the app asks for them)
    /// Text files served from it may carry {{scheme}}, {{base}}, {{storage}}, {{networking}}, {{chat}} (host name only),
    /// {{folder}} (the update folder's URL), filled in for the host and scheme of each request, and {{day+N}} /
    /// {{day-N}}, the date (yyyy-MM-dd) N days from today in Berlin, the zone of the sample conference that runs now, so
    /// that it is running now where it takes place.
    /// Conferences, attendees, meetings and social accounts are read once at start; content files and tweets on every request.
    /// </summary>
    public sealed class Data
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip };

        public Data(string dir)
        {
            Dir = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var server = Read<ServerData>("server.json");
            Applications = server.Applications ?? new List<ApplicationData>();
            AzureApplicationKeys = server.AzureApplicationKeys ?? new List<string>();
            Environments = server.Environments ?? new List<EnvironmentData>();
            GlobalHosts = server.Hosts ?? new Dictionary<string, List<string>>();
            MeetingStatusCodes = server.MeetingStatusCodes ?? new Dictionary<string, int>();
            Conferences = Read<List<ConferenceData>>("conferences.json");
            Attendees = Read<List<AttendeeData>>("attendees.json");
            Meetings = File.Exists(Path.Combine(Dir, "meetings.json")) ? Read<List<MeetingData>>("meetings.json") : new List<MeetingData>();
            foreach (var meeting in Meetings)
                meeting.Time = Days(meeting.Time);
            SocialAccounts = File.Exists(Path.Combine(Dir, "social.json")) ? Read<List<SocialAccountData>>("social.json") : new List<SocialAccountData>();
        }

        public string Dir { get; }

        public List<ApplicationData> Applications { get; }

        public List<string> AzureApplicationKeys { get; }

        public List<EnvironmentData> Environments { get; }

        public Dictionary<string, List<string>> GlobalHosts { get; }

        public Dictionary<string, int> MeetingStatusCodes { get; }

        public List<ConferenceData> Conferences { get; }

        public List<AttendeeData> Attendees { get; }

        public List<MeetingData> Meetings { get; }

        /// <summary>
        /// The news feed as tweets.json holds it now (an empty one without the file).
        /// </summary>
        public TweetsData ReadTweets() => File.Exists(Path.Combine(Dir, "tweets.json")) ? Read<TweetsData>("tweets.json") : new TweetsData();

        public List<SocialAccountData> SocialAccounts { get; }

        public ConferenceData Conference(int id) => Conferences.FirstOrDefault(c => c.Id == id);

        /// <summary>
        /// The role a host plays ("base", "storage", "networking", "mobile", "chat" in an environment; "time",
        /// "twitter", "twitterImages", "backend", "vendor" globally), or null for a host this server does not serve.
        /// </summary>
        public HostRole Resolve(string host)
        {
            if (string.IsNullOrEmpty(host)) return null;
            foreach (var env in Environments)
                foreach (var pair in env.Hosts)
                    if (pair.Value.Any(h => string.Equals(h, host, StringComparison.OrdinalIgnoreCase)))
                        return new HostRole(pair.Key, env);
            foreach (var pair in GlobalHosts)
                if (pair.Value.Any(h => string.Equals(h, host, StringComparison.OrdinalIgnoreCase)))
                    return new HostRole(pair.Key, null);
            return null;
        }

        /// <summary>
        /// A file of the data folder by a relative path, or null when it is not there or would leave the folder.
        /// </summary>
        public string FilePath(params string[] parts)
        {
            var path = Path.GetFullPath(Path.Combine(new[] { Dir }.Concat(parts).ToArray()));
            if (!path.StartsWith(Dir + Path.DirectorySeparatorChar, StringComparison.Ordinal)) return null;
            return path;
        }

        public string ContentDir(int conferenceId, string locale) => FilePath("conferences", conferenceId.ToString(), "content", locale);

        /// <summary>
        /// Fills in the {{day+N}} / {{day-N}} marks.
        /// </summary>
        public static string Days(string text)
        {
            var today = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("Europe/Berlin")).Date;
            return text == null ? null : DayMark.Replace(text, m => today.AddDays(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        static readonly Regex DayMark = new Regex("\\{\\{day([+-]\\d+)\\}\\}");

        public static T Parse<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);

        T Read<T>(string name) => Parse<T>(File.ReadAllText(Path.Combine(Dir, name)));
    }

    public sealed class HostRole
    {
        public HostRole(string role, EnvironmentData environment)
        {
            Role = role;
            Environment = environment;
        }

        public string Role { get; }

        /// <summary>
        /// Null for the global hosts.
        /// </summary>
        public EnvironmentData Environment { get; }
    }

    public sealed class ServerData
    {
        public List<ApplicationData> Applications { get; set; }
        public List<string> AzureApplicationKeys { get; set; }
        public List<EnvironmentData> Environments { get; set; }
        public Dictionary<string, List<string>> Hosts { get; set; }
        public Dictionary<string, int> MeetingStatusCodes { get; set; }
    }

    public sealed class ApplicationData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<string> Sections { get; set; }
    }

    public sealed class EnvironmentData
    {
        public string Name { get; set; }

        /// <summary>
        /// The preview answer's "Server": 1 is the app's test server mode, 0 production.
        /// </summary>
        public int Server { get; set; }

        public Dictionary<string, List<string>> Hosts { get; set; }

        public string Host(string role) => Hosts != null && Hosts.TryGetValue(role, out var hosts) ? hosts.FirstOrDefault() : null;
    }

    public sealed class ConferenceData
    {
        public int Id { get; set; }
        public int ApplicationId { get; set; }
        public string Section { get; set; }
        public string Title { get; set; }
        public string ShortAlias { get; set; }
        public string Description { get; set; }
        public string Time { get; set; }
        public string Place { get; set; }
        public string Icon { get; set; }
        public string Background { get; set; }
        public string Color { get; set; }
        public string Status { get; set; }
        public string RegistrationLink { get; set; }
        public string RegistrationStatus { get; set; }
        public string ReadyStatus { get; set; }
        public bool Featured { get; set; }
        public string AccessCode { get; set; }
        public string PreviewPin { get; set; }

        /// <summary>
        /// A time zone id of the system's database; UtcOffset ("+02:00") is used when the system does not know it.
        /// </summary>
        public string TimeZone { get; set; }
        public string UtcOffset { get; set; }

        /// <summary>
        /// Content locales, the first being the default; each has a folder conferences/{id}/content/{locale}.
        /// </summary>
        public List<string> Locales { get; set; }
    }

    public sealed class AttendeeData
    {
        public string Id { get; set; }
        public int SpeakerId { get; set; }
        public int ConferenceId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Company { get; set; }
        public string Position { get; set; }
        public string City { get; set; }
        public string Description { get; set; }
        public string FacebookAccount { get; set; }
        public string TwitterAccount { get; set; }
        public string VkAccount { get; set; }
        public string ImageUrl { get; set; }
        public string ThumbnailUrl { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Locale { get; set; }
        public string Language { get; set; }

        /// <summary>
        /// The networking PIN: the password of the networking pages, the meetings API and the chat.
        /// </summary>
        public string Pin { get; set; }

        /// <summary>
        /// The chat user name (the node of the chat address); the app reads it as "id" of the additional info.
        /// </summary>
        public string ChatUser { get; set; }

        public List<int> Permissions { get; set; }
        public string PrivateInfo { get; set; }

        public string FullName => (FirstName + " " + LastName).Trim();
    }

    public sealed class MeetingData
    {
        public int Id { get; set; }
        public int ConferenceId { get; set; }
        public int FromSpeakerId { get; set; }
        public int ToSpeakerId { get; set; }

        /// <summary>
        /// Wall clock time of the conference, "yyyy-MM-ddTHH:mm:ss".
        /// </summary>
        public string Time { get; set; }
        public string Info { get; set; }

        /// <summary>
        /// "pending", "confirmed" or "cancelled".
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// When it was asked for, accepted or cancelled while the server runs (UTC); unset for a seeded meeting.
        /// </summary>
        public DateTime Changed { get; set; }
    }

    public sealed class TweetsData
    {
        public Dictionary<string, TwitterUserData> Users { get; set; } = new Dictionary<string, TwitterUserData>();
        public List<TweetData> Tweets { get; set; } = new List<TweetData>();
    }

    public sealed class TwitterUserData
    {
        public string Name { get; set; }
        public string Image { get; set; }
    }

    public sealed class TweetData
    {
        public string Id { get; set; }
        public DateTime CreatedAt { get; set; }
        public string User { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// The id of the tweet this one reposts, if any.
        /// </summary>
        public string RetweetOf { get; set; }
    }
}
