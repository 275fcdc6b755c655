// Stand-in for the app's backend API (base hosts) and networking API: conference lists, search, access codes,
// preview, content locations, meetings, user info and profile photos.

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
    /// On a base host ({scheme}://{base}):
    ///   GET  /api/events/multievents/{appId}/conferences?locale=..  -> {"result": [{"Section", "Events": [description]}]}
    ///   GET  /api/events/home?query={id,id,..}                     -> [{"Section", "Events"}] (recent ones first)
    ///   GET  /api/events/search?query=..                           -> {"Result": [..], "Featured": [..]}
    ///   POST /api/events/authAccess/{appId}?locale=.. {"accessCode"} -> description, or 400 {"error"} for an unknown code
    ///   POST /api/preview {"pin"}                                  -> {"Server", "IsPreview": true, "ConferenceId"}, 404
    ///   GET  /api/events/preview/{id}                              -> description
    ///   GET  /api/events/contentUrl/{id}?locale=..&version=..      -> {"updateUrl", "locale"}
    /// On a base or networking host:
    ///   GET  /networking/api/meetings/mobile?eventId={id}   Authorization: PIN {pin}/{id}  -> [meeting]
    ///   GET|POST .../user/additional_info                   PIN credentials                -> additional info
    ///   POST /networking/api/upload/profileImage            multipart eventId, pincode, imageData -> {"url", ..}
    ///   POST /networking/api/contacts/send?eventId={id}     PIN credentials, {"email", "comment", "contacts": [{"text", "kind"}]}
    ///                                                       -> {"to", "from", "contacts": count} (mailed on the attendee's behalf)
    /// PIN credentials are the header "Authorization: PIN {pin}/{conferenceId}", or pin and eventId given as query or
    /// form fields or cookies. A description is the app's ConferenceDescriptionEntity.
    /// </summary>
    public sealed class ApiEndpoints
    {
        static readonly Regex MultiEvents = new Regex("^/api/events/multievents/(\\d+)/conferences/?$");
        static readonly Regex AuthAccess = new Regex("^/api/events/authAccess/(\\d+)/?$", RegexOptions.IgnoreCase);
        static readonly Regex Preview = new Regex("^/api/events/preview/(\\d+)/?$");
        static readonly Regex ContentUrl = new Regex("^/api/events/contentUrl/(\\d+)/?$", RegexOptions.IgnoreCase);

        readonly Site _site;
        readonly Dictionary<string, byte[]> _uploads = new Dictionary<string, byte[]>();
        int _nextMeetingId;

        public ApiEndpoints(Site site)
        {
            _site = site;
            _nextMeetingId = site.Data.Meetings.Select(m => m.Id).DefaultIfEmpty(0).Max() + 1;
        }

        Data Data => _site.Data;

        public async Task<bool> Handle(Call call)
        {
            var path = call.Path;
            Match match;
            if ((match = MultiEvents.Match(path)).Success && HttpMethods.IsGet(call.Method))
            {
                var app = Data.Applications.FirstOrDefault(a => a.Id == int.Parse(match.Groups[1].Value));
                if (app == null)
                {
                    await call.Error(404, "Unknown application " + match.Groups[1].Value + ".");
                    return true;
                }
                await call.Json(200, new JsonObject { ["result"] = Sections(call, app.Sections, Data.Conferences.Where(c => c.ApplicationId == app.Id)) });
                return true;
            }
            if (path == "/api/events/home" && HttpMethods.IsGet(call.Method))
            {
                var ids = call.Query("query").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => int.TryParse(s.Trim(), out var id) ? id : -1);
                var recent = ids.Select(Data.Conference).Where(c => c != null).ToList();
                var sections = new JsonArray();
                if (recent.Count > 0)
                    sections.Add(new JsonObject { ["Section"] = "Recent", ["Events"] = new JsonArray(recent.Select(c => (JsonNode)Describe(call, c)).ToArray()) });
                foreach (var section in Sections(call, Data.Applications.SelectMany(a => a.Sections ?? new List<string>()).Distinct().ToList(), Data.Conferences))
                    sections.Add(section.DeepClone());
                await call.Json(200, sections);
                return true;
            }
            if (path == "/api/events/search" && HttpMethods.IsGet(call.Method))
            {
                await call.Json(200, Search(call, call.Query("query")));
                return true;
            }
            if ((match = AuthAccess.Match(path)).Success && HttpMethods.IsPost(call.Method))
            {
                var appId = int.Parse(match.Groups[1].Value);
                if (Data.Applications.All(a => a.Id != appId))
                {
                    await call.Error(404, "Unknown application " + appId + ".");
                    return true;
                }
                var body = await call.ReadJsonObject();
                var code = ((string)body["accessCode"] ?? string.Empty).Trim();
                var conference = Data.Conferences.FirstOrDefault(c => c.ApplicationId == appId && !string.IsNullOrEmpty(c.AccessCode)
                    && string.Equals(c.AccessCode, code, StringComparison.OrdinalIgnoreCase));
                if (conference == null)
                    await call.Error(400, "Invalid access code.");
                else
                    await call.Json(200, Describe(call, conference));
                return true;
            }
            if (path == "/api/preview" && HttpMethods.IsPost(call.Method))
            {
                var body = await call.ReadJsonObject();
                var pin = ((string)body["pin"] ?? string.Empty).Trim();
                var conference = Data.Conferences.FirstOrDefault(c => !string.IsNullOrEmpty(c.PreviewPin) && c.PreviewPin == pin);
                if (conference == null)
                    await call.Error(404, "No conference has the preview PIN " + pin + ".");
                else
                    await call.Json(200, new JsonObject
                    {
                        ["Server"] = call.Role.Environment?.Server ?? 0,
                        ["IsPreview"] = true,
                        ["ConferenceId"] = conference.Id
                    });
                return true;
            }
            if ((match = Preview.Match(path)).Success && HttpMethods.IsGet(call.Method))
            {
                var conference = Data.Conference(int.Parse(match.Groups[1].Value));
                if (conference == null)
                    await call.Error(404, "Unknown conference " + match.Groups[1].Value + ".");
                else
                    await call.Json(200, Describe(call, conference));
                return true;
            }
            if ((match = ContentUrl.Match(path)).Success && HttpMethods.IsGet(call.Method))
            {
                var conference = Data.Conference(int.Parse(match.Groups[1].Value));
                if (conference == null)
                {
                    await call.Error(404, "Unknown conference " + match.Groups[1].Value + ".");
                    return true;
                }
                var locale = ContentLocale(conference, call.Query("locale"));
                var version = call.Query("version");
                if (string.IsNullOrEmpty(version)) version = "0";
                await call.Json(200, new JsonObject
                {
                    ["updateUrl"] = string.Format("{0}/event-{1}/{2}/{3}", call.Url("storage"), conference.Id, locale, Uri.EscapeDataString(version)),
                    ["locale"] = locale
                });
                return true;
            }
            return await HandleNetworking(call);
        }

        public async Task<bool> HandleNetworking(Call call)
        {
            var path = call.Path;
            if (path == "/networking/api/meetings/mobile" && HttpMethods.IsGet(call.Method))
            {
                var attendee = await Authenticate(call);
                if (attendee == null) return true;
                var eventId = call.Query("eventId");
                if (eventId != attendee.ConferenceId.ToString(CultureInfo.InvariantCulture))
                {
                    await call.Error(403, "The PIN is not one of conference " + eventId + ".");
                    return true;
                }
                List<MeetingData> meetings;
                lock (Data.Meetings)
                    meetings = Data.Meetings.Where(m => m.ConferenceId == attendee.ConferenceId && (m.FromSpeakerId == attendee.SpeakerId || m.ToSpeakerId == attendee.SpeakerId)).ToList();
                await call.Json(200, new JsonArray(meetings.Select(m => (JsonNode)MeetingJson(m, attendee.SpeakerId)).ToArray()));
                return true;
            }
            if (path.EndsWith("/user/additional_info", StringComparison.OrdinalIgnoreCase))
            {
                var attendee = await Authenticate(call);
                if (attendee != null)
                    await call.Json(200, AdditionalInfo(call, attendee));
                return true;
            }
            if (path == "/networking/api/contacts/send" && HttpMethods.IsPost(call.Method))
            {
                var attendee = await Authenticate(call);
                if (attendee == null) return true;
                var body = await call.ReadJsonObject();
                var email = (string)body["email"];
                var contacts = body["contacts"] as JsonArray;
                if (string.IsNullOrWhiteSpace(email) || contacts == null || contacts.Count == 0)
                    await call.Error(400, "An e-mail address and at least one contact are needed.");
                else
                    await call.Json(200, new JsonObject { ["to"] = email.Trim(), ["from"] = attendee.FullName, ["contacts"] = contacts.Count });
                return true;
            }
            if (path == "/networking/api/upload/profileImage" && HttpMethods.IsPost(call.Method))
            {
                await UploadProfileImage(call);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Conferences of the given sections, in the order of the sections; a conference without a section is only
        /// reached by its access code or PIN.
        /// </summary>
        JsonArray Sections(Call call, List<string> order, IEnumerable<ConferenceData> conferences)
        {
            var list = conferences.Where(c => !string.IsNullOrEmpty(c.Section)).ToList();
            var names = (order ?? new List<string>()).Concat(list.Select(c => c.Section)).Distinct().ToList();
            var result = new JsonArray();
            foreach (var name in names)
            {
                var events = list.Where(c => c.Section == name).Select(c => (JsonNode)Describe(call, c)).ToArray();
                if (events.Length > 0)
                    result.Add(new JsonObject { ["Section"] = name, ["Events"] = new JsonArray(events) });
            }
            return result;
        }

        JsonObject Search(Call call, string query)
        {
            var words = (query ?? string.Empty).Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
            var found = words.Length == 0
                ? new List<ConferenceData>()
                : Data.Conferences.Where(c =>
                {
                    var text = string.Join(" ", c.Title, c.ShortAlias, Regex.Replace(c.Description ?? string.Empty, "<[^>]*>", " "), c.Place, c.Time);
                    return words.All(w => text.IndexOf(w, StringComparison.CurrentCultureIgnoreCase) >= 0);
                }).ToList();
            return new JsonObject
            {
                ["Result"] = new JsonArray(found.Select(c => (JsonNode)Describe(call, c)).ToArray()),
                ["Featured"] = new JsonArray(Data.Conferences.Where(c => c.Featured).Select(c => (JsonNode)Describe(call, c)).ToArray())
            };
        }

        public JsonObject Describe(Call call, ConferenceData c)
        {
            return new JsonObject
            {
                ["id"] = c.Id,
                ["Title"] = c.Title,
                ["ShortAlias"] = c.ShortAlias,
                ["Description"] = call.Expand(c.Description),
                ["Time"] = call.Expand(c.Time),
                ["Place"] = c.Place,
                ["Icon"] = call.Expand(c.Icon),
                ["Background"] = call.Expand(c.Background),
                ["Color"] = c.Color,
                ["Status"] = c.Status,
                ["RegistrationLink"] = call.Expand(c.RegistrationLink),
                ["AbsoluteUrl"] = call.Url("base") + "/api/events/preview/" + c.Id,
                ["RegistrationStatus"] = c.RegistrationStatus,
                ["ReadyStatus"] = c.ReadyStatus
            };
        }

        /// <summary>
        /// The conference's locale that fits the asked culture best ("en-US" takes "en-US", else "en"), else its first.
        /// </summary>
        public static string ContentLocale(ConferenceData conference, string culture)
        {
            var locales = conference.Locales ?? new List<string> { "en" };
            culture = culture ?? string.Empty;
            return locales.FirstOrDefault(l => string.Equals(l, culture, StringComparison.OrdinalIgnoreCase))
                ?? locales.FirstOrDefault(l => string.Equals(l, culture.Split('-')[0], StringComparison.OrdinalIgnoreCase))
                ?? locales[0];
        }

        /// <summary>
        /// The attendee named by the request's PIN credentials; answers 401 and gives null when there is none.
        /// </summary>
        public async Task<AttendeeData> Authenticate(Call call)
        {
            string pin = null, eventId = null;
            var header = call.Http.Request.Headers["Authorization"].ToString();
            var match = Regex.Match(header, "^PIN\\s+([^/\\s]+)/(\\d+)$", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                pin = match.Groups[1].Value;
                eventId = match.Groups[2].Value;
            }
            else
            {
                IFormCollection form = null;
                if (call.Http.Request.HasFormContentType)
                    form = await call.Http.Request.ReadFormAsync();
                pin = First(call.Query("pin"), form?["pin"].ToString(), form?["pincode"].ToString(), call.Http.Request.Cookies["pin"]);
                eventId = First(call.Query("eventId"), form?["eventId"].ToString(), call.Http.Request.Cookies["eventId"]);
            }
            var attendee = int.TryParse(eventId, out var conferenceId) ? FindByPin(conferenceId, pin) : null;
            if (attendee == null)
                await call.Error(401, "Wrong or missing PIN credentials.");
            return attendee;
        }

        static string First(params string[] values) => values.FirstOrDefault(v => !string.IsNullOrEmpty(v));

        /// <summary>
        /// A PIN may be given whole or as the part after its last '-', as the app sends it.
        /// </summary>
        public AttendeeData FindByPin(int conferenceId, string pin)
        {
            if (string.IsNullOrEmpty(pin)) return null;
            pin = pin.Split('-').Last();
            return Data.Attendees.FirstOrDefault(a => a.ConferenceId == conferenceId && !string.IsNullOrEmpty(a.Pin) && a.Pin.Split('-').Last() == pin);
        }

        public JsonObject AdditionalInfo(Call call, AttendeeData a)
        {
            return new JsonObject
            {
                ["id"] = a.ChatUser,
                ["speakerId"] = a.SpeakerId,
                ["firstName"] = a.FirstName,
                ["lastName"] = a.LastName,
                ["company"] = new JsonObject { ["name"] = a.Company },
                ["position"] = a.Position,
                ["thumbnailPath"] = call.Expand(a.ThumbnailUrl),
                ["acl"] = new JsonObject { ["permissions"] = new JsonArray((a.Permissions ?? new List<int>()).Select(p => (JsonNode)p).ToArray()) },
                ["email"] = a.Email,
                ["phone"] = a.Phone,
                ["privateInfo"] = a.PrivateInfo,
                ["language"] = a.Language ?? a.Locale
            };
        }

        /// <summary>
        /// A meeting as the app's MeetingEntity, seen by one of its two attendees.
        /// </summary>
        public static JsonObject MeetingJson(MeetingData m, int viewerSpeakerId)
        {
            var time = DateTime.ParseExact(m.Time, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            return new JsonObject
            {
                ["id"] = m.Id,
                ["ProfileToId"] = m.FromSpeakerId == viewerSpeakerId ? m.ToSpeakerId : m.FromSpeakerId,
                ["Info"] = m.Info,
                ["Time"] = m.Time,
                ["Status"] = StatusName(m, viewerSpeakerId),
                ["SuggestedTimeString"] = time.ToString("d MMMM, HH:mm", CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// The names of the app's ContactNetworkingStatus: a pending meeting waits for the other side's confirmation
        /// when the viewer asked for it, and needs the viewer's confirmation otherwise.
        /// </summary>
        public static string StatusName(MeetingData m, int viewerSpeakerId)
        {
            switch (m.Status)
            {
                case "confirmed": return "Confirmed";
                case "cancelled": return "Cancelled";
                default: return m.FromSpeakerId == viewerSpeakerId ? "WaitConfirmation" : "NeedConfirmation";
            }
        }

        /// <summary>
        /// Adds a meeting asked by one attendee of another; an earlier meeting of the two is replaced, as the app keeps
        /// one meeting per contact.
        /// </summary>
        public MeetingData AddMeeting(AttendeeData from, int toSpeakerId, string time, string info)
        {
            lock (Data.Meetings)
            {
                Data.Meetings.RemoveAll(m => m.ConferenceId == from.ConferenceId
                    && ((m.FromSpeakerId == from.SpeakerId && m.ToSpeakerId == toSpeakerId) || (m.FromSpeakerId == toSpeakerId && m.ToSpeakerId == from.SpeakerId)));
                var meeting = new MeetingData
                {
                    Id = _nextMeetingId++,
                    ConferenceId = from.ConferenceId,
                    FromSpeakerId = from.SpeakerId,
                    ToSpeakerId = toSpeakerId,
                    Time = time,
                    Info = info,
                    Status = "pending",
                    Changed = DateTime.UtcNow
                };
                Data.Meetings.Add(meeting);
                return meeting;
            }
        }

        public MeetingData FindMeeting(int id)
        {
            lock (Data.Meetings)
                return Data.Meetings.FirstOrDefault(m => m.Id == id);
        }

        async Task UploadProfileImage(Call call)
        {
            if (!call.Http.Request.HasFormContentType)
            {
                await call.Error(400, "A multipart form with eventId, pincode and imageData was expected.");
                return;
            }
            var form = await call.Http.Request.ReadFormAsync();
            var attendee = int.TryParse(form["eventId"].ToString(), out var conferenceId) ? FindByPin(conferenceId, form["pincode"].ToString()) : null;
            if (attendee == null)
            {
                await call.Error(401, "Wrong or missing PIN credentials.");
                return;
            }
            var file = form.Files["imageData"];
            if (file == null || file.Length == 0)
            {
                await call.Error(400, "No imageData was sent.");
                return;
            }
            byte[] bytes;
            using (var memory = new MemoryStream())
            {
                await file.CopyToAsync(memory);
                bytes = memory.ToArray();
            }
            var name = "profile-" + attendee.SpeakerId + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + Path.GetExtension(file.FileName ?? ".jpg");
            lock (_uploads)
                _uploads[name] = bytes;
            var relative = "{{storage}}/uploads/" + name;
            _site.Tables.UpdateAttendee(attendee, a =>
            {
                a.ImageUrl = relative;
                a.ThumbnailUrl = relative;
            });
            var url = call.Expand(relative);
            await call.Json(200, new JsonObject { ["url"] = url, ["imageUrl"] = url, ["thumbnailPath"] = url });
        }

        public byte[] Upload(string name)
        {
            lock (_uploads)
                return _uploads.TryGetValue(name, out var bytes) ? bytes : null;
        }
    }
}
