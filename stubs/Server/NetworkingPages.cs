// Stand-in for the networking web pages the app opens in its web views, and a few plain pages.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace BackendStandIn
{
    /// <summary>
    /// On a networking host, /{appId}/{conferenceId}/{culture}/ followed by (as NetworkingUriComposer builds them):
    ///   start/login, chat/login, questions/login, myoffice/login, offlineoffice/login   PIN form; signs in
    ///   myoffice, offlineoffice/profile            the signed-in attendee's profile form; saves it
    ///   autologin/login/{pin}                      signs in with the PIN of the path
    ///   attendee/meetings/new/profile/{speakerId}  asks that attendee for a meeting
    ///   attendee/meetings/{id}, notifications/meetings/{id}?pin=.., redirect/meetings/{id}/{pin}
    ///                                              a meeting: accept or cancel it
    /// Forms are posted back to the page's own address (field "pin", and "action" where there is a choice). The
    /// attendee is known from the field or query "pin", else the cookie "pin" set at sign-in. Pages tell the app
    /// what happened through its JS bridge object BravodorSDKImpl, in a script at the end of the body with one call
    /// per line and literal arguments, e.g.
    ///   BravodorSDKImpl.authorizeWithPin_v2("Anna Berg", "4711", "101", "{\"id\":\"anna\",...}");
    ///   BravodorSDKImpl.toMainScreen();
    /// The calls used: authorizeWithPin_v2 then toMainScreen (start/login, autologin) or close (the other sign-ins);
    /// updateUserInfo_v2 and beginAttendeesUpdate (profile saved); createMeeting / updateMeeting then close (status
    /// as the number server.json's meetingStatusCodes gives the app's ContactNetworkingStatus name); logout.
    /// On a base host, GET /pages/{file} serves data/pages/{file}; on a vendor host, GET /{name}/ serves
    /// data/pages/{name}.html (e.g. the privacy policy).
    /// </summary>
    public sealed class NetworkingPages
    {
        static readonly Regex PagePath = new Regex("^/(\\d+)/(\\d+)/([^/]+)/(.+?)/?$");
        static readonly Regex MeetingPage = new Regex("^(?:attendee|notifications)/meetings/(\\d+)$");
        static readonly Regex RedirectPage = new Regex("^redirect/meetings/(\\d+)/([^/]+)$");
        static readonly Regex NewMeetingPage = new Regex("^attendee/meetings/new/profile/(\\d+)$");
        static readonly Regex AutoLoginPage = new Regex("^autologin/login/([^/]+)$");
        static readonly string[] LoginPages = { "start/login", "chat/login", "questions/login", "myoffice/login", "offlineoffice/login" };

        readonly Site _site;

        public NetworkingPages(Site site)
        {
            _site = site;
        }

        public async Task<bool> HandleShared(Call call)
        {
            if (!HttpMethods.IsGet(call.Method)) return false;
            string file;
            if (call.Role.Role == "vendor")
                file = _site.Data.FilePath("pages", call.Path.Trim('/') + ".html");
            else if (call.Path.StartsWith("/pages/", StringComparison.Ordinal))
                file = _site.Data.FilePath("pages", call.Path.Substring("/pages/".Length));
            else
                return false;
            if (file == null || !System.IO.File.Exists(file)) return false;
            await call.Text(200, call.Expand(System.IO.File.ReadAllText(file)), Call.ContentType(file));
            return true;
        }

        public async Task<bool> Handle(Call call)
        {
            var match = PagePath.Match(call.Path);
            if (!match.Success) return false;
            var conference = _site.Data.Conference(int.Parse(match.Groups[2].Value));
            if (conference == null) return false;
            var page = match.Groups[4].Value;
            var form = HttpMethods.IsPost(call.Method) && call.Http.Request.HasFormContentType ? await call.Http.Request.ReadFormAsync() : null;
            if (!HttpMethods.IsGet(call.Method) && form == null) return false;
            var ctx = new PageContext(call, conference, form, "/" + match.Groups[1].Value + "/" + match.Groups[2].Value + "/" + match.Groups[3].Value + "/");
            Match m;
            if (LoginPages.Contains(page))
                await SignIn(ctx, ctx.Field("pin"), page == "start/login", false);
            else if ((m = AutoLoginPage.Match(page)).Success)
                await SignIn(ctx, Uri.UnescapeDataString(m.Groups[1].Value), true, true);
            else if (page == "myoffice" || page == "offlineoffice/profile")
                await Profile(ctx);
            else if ((m = NewMeetingPage.Match(page)).Success)
                await NewMeeting(ctx, int.Parse(m.Groups[1].Value));
            else if ((m = MeetingPage.Match(page)).Success)
                await Meeting(ctx, int.Parse(m.Groups[1].Value), ctx.Pin);
            else if ((m = RedirectPage.Match(page)).Success)
                await Meeting(ctx, int.Parse(m.Groups[1].Value), Uri.UnescapeDataString(m.Groups[2].Value));
            else
                return false;
            return true;
        }

        sealed class PageContext
        {
            public PageContext(Call call, ConferenceData conference, IFormCollection form, string prefix)
            {
                Call = call;
                Conference = conference;
                Form = form;
                Prefix = prefix;
            }

            /// <summary>
            /// "/{appId}/{conferenceId}/{culture}/".
            /// </summary>
            public string Prefix { get; }

            public Call Call { get; }
            public ConferenceData Conference { get; }
            public IFormCollection Form { get; }
            public bool Posted => Form != null;
            public string Field(string name) => Form?[name].ToString() ?? string.Empty;

            public string Pin
            {
                get
                {
                    var pin = Field("pin");
                    if (string.IsNullOrEmpty(pin)) pin = Call.Query("pin");
                    if (string.IsNullOrEmpty(pin) && Call.Http.Request.Cookies["eventId"] == Conference.Id.ToString(CultureInfo.InvariantCulture))
                        pin = Call.Http.Request.Cookies["pin"];
                    return pin;
                }
            }
        }

        /// <summary>
        /// GET shows the PIN form; a posted PIN (or the PIN of an autologin address) signs in or shows the form again.
        /// </summary>
        async Task SignIn(PageContext ctx, string pin, bool toMainScreen, bool auto)
        {
            if (!auto && !ctx.Posted)
            {
                await LoginForm(ctx, null);
                return;
            }
            var attendee = _site.Api.FindByPin(ctx.Conference.Id, pin);
            if (attendee == null)
            {
                await LoginForm(ctx, "The PIN is not known for this conference.");
                return;
            }
            Remember(ctx, attendee);
            var script = new StringBuilder();
            script.AppendLine(Bridge("authorizeWithPin_v2", attendee.FullName, attendee.Pin, ctx.Conference.Id.ToString(CultureInfo.InvariantCulture),
                _site.Api.AdditionalInfo(ctx.Call, attendee).ToJsonString(Call.Relaxed)));
            script.AppendLine(Bridge(toMainScreen ? "toMainScreen" : "close"));
            await Page(ctx, "Signed in", "<p id=\"message\">Signed in as " + Html(attendee.FullName) + ".</p>", script.ToString());
        }

        Task LoginForm(PageContext ctx, string error)
        {
            var body = new StringBuilder();
            if (error != null) body.Append("<p id=\"error\" class=\"error\">").Append(Html(error)).Append("</p>");
            body.Append("<form id=\"login\" method=\"post\">")
                .Append("<label for=\"pin\">PIN</label> <input id=\"pin\" name=\"pin\" type=\"password\" inputmode=\"numeric\">")
                .Append(" <button id=\"submit\" type=\"submit\">Sign in</button></form>");
            return Page(ctx, "Sign in to " + ctx.Conference.Title, body.ToString(), null);
        }

        async Task Profile(PageContext ctx)
        {
            var attendee = _site.Api.FindByPin(ctx.Conference.Id, ctx.Pin);
            if (attendee == null)
            {
                await LoginForm(ctx, ctx.Posted || !string.IsNullOrEmpty(ctx.Call.Query("pin")) ? "The PIN is not known for this conference." : null);
                return;
            }
            Remember(ctx, attendee);
            string message = null, script = null;
            var action = ctx.Field("action");
            if (action == "save")
            {
                _site.Tables.UpdateAttendee(attendee, a =>
                {
                    a.FirstName = ctx.Field("firstName");
                    a.LastName = ctx.Field("lastName");
                    a.Company = ctx.Field("company");
                    a.Position = ctx.Field("position");
                    a.Email = ctx.Field("email");
                    a.Phone = ctx.Field("phone");
                    a.PrivateInfo = ctx.Field("privateInfo");
                });
                message = "Your profile was saved.";
                script = Bridge("updateUserInfo_v2", ctx.Conference.Id.ToString(CultureInfo.InvariantCulture), _site.Api.AdditionalInfo(ctx.Call, attendee).ToJsonString(Call.Relaxed)) + "\n"
                    + Bridge("beginAttendeesUpdate", ctx.Conference.Id.ToString(CultureInfo.InvariantCulture)) + "\n";
            }
            else if (action == "logout")
            {
                ctx.Call.Http.Response.Cookies.Delete("pin");
                await Page(ctx, "Signed out", "<p id=\"message\">You are signed out.</p>", Bridge("logout", ctx.Conference.Id.ToString(CultureInfo.InvariantCulture)) + "\n");
                return;
            }
            var body = new StringBuilder();
            if (message != null) body.Append("<p id=\"message\">").Append(Html(message)).Append("</p>");
            body.Append("<form id=\"profile\" method=\"post\">")
                .Append(Hidden("pin", attendee.Pin))
                .Append(Input("firstName", "First name", attendee.FirstName))
                .Append(Input("lastName", "Last name", attendee.LastName))
                .Append(Input("company", "Company", attendee.Company))
                .Append(Input("position", "Position", attendee.Position))
                .Append(Input("email", "E-mail", attendee.Email))
                .Append(Input("phone", "Phone", attendee.Phone))
                .Append(Input("privateInfo", "Private note", attendee.PrivateInfo))
                .Append("<button id=\"save\" name=\"action\" value=\"save\" type=\"submit\">Save</button> ")
                .Append("<button id=\"logout\" name=\"action\" value=\"logout\" type=\"submit\">Sign out</button></form>")
                .Append("<p><button id=\"photo\" type=\"button\" onclick=\"BravodorSDKImpl.uploadProfilePhoto(")
                .Append(ctx.Conference.Id).Append(", '").Append(Html(attendee.Pin)).Append("')\">Change photo</button></p>");
            List<MeetingData> meetings;
            lock (_site.Data.Meetings)
                meetings = _site.Data.Meetings.Where(x => x.ConferenceId == attendee.ConferenceId && (x.FromSpeakerId == attendee.SpeakerId || x.ToSpeakerId == attendee.SpeakerId)).ToList();
            if (meetings.Count > 0)
            {
                body.Append("<h2>Meetings</h2><ul id=\"meetings\">");
                foreach (var meeting in meetings)
                {
                    var other = Other(meeting, attendee);
                    body.Append("<li><a href=\"").Append(ctx.Prefix).Append("attendee/meetings/").Append(meeting.Id).Append("?pin=").Append(Uri.EscapeDataString(attendee.Pin)).Append("\">")
                        .Append(Html(other?.FullName ?? "?")).Append(", ").Append(Html((string)ApiEndpoints.MeetingJson(meeting, attendee.SpeakerId)["SuggestedTimeString"]))
                        .Append(" (").Append(Html(ApiEndpoints.StatusName(meeting, attendee.SpeakerId))).Append(")</a></li>");
                }
                body.Append("</ul>");
            }
            await Page(ctx, "My office", body.ToString(), script);
        }

        async Task NewMeeting(PageContext ctx, int speakerId)
        {
            var attendee = _site.Api.FindByPin(ctx.Conference.Id, ctx.Pin);
            if (attendee == null)
            {
                await LoginForm(ctx, ctx.Posted ? "The PIN is not known for this conference." : null);
                return;
            }
            Remember(ctx, attendee);
            var invited = _site.Data.Attendees.FirstOrDefault(a => a.ConferenceId == ctx.Conference.Id && a.SpeakerId == speakerId);
            if (invited == null || invited == attendee)
            {
                await Page(ctx, "Meeting", "<p id=\"error\" class=\"error\">There is no such attendee to meet.</p>", null, 404);
                return;
            }
            string error = null;
            if (ctx.Field("action") == "create")
            {
                var timeText = ctx.Field("time");
                if (DateTime.TryParseExact(timeText, new[] { "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
                {
                    var meeting = _site.Api.AddMeeting(attendee, speakerId, time.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), ctx.Field("info"));
                    await MeetingDone(ctx, meeting, attendee, "createMeeting", "Your meeting request was sent to " + invited.FullName + ".");
                    return;
                }
                error = "Please give the time as yyyy-MM-ddTHH:mm.";
            }
            var body = new StringBuilder();
            if (error != null) body.Append("<p id=\"error\" class=\"error\">").Append(Html(error)).Append("</p>");
            body.Append("<p>Meeting with ").Append(Html(invited.FullName)).Append(", ").Append(Html(invited.Company)).Append("</p>")
                .Append("<form id=\"meeting\" method=\"post\">")
                .Append(Hidden("pin", attendee.Pin))
                .Append(Input("time", "Time", ctx.Field("time"), "datetime-local"))
                .Append(Input("info", "Place or topic", ctx.Field("info")))
                .Append("<button id=\"create\" name=\"action\" value=\"create\" type=\"submit\">Send request</button></form>");
            await Page(ctx, "New meeting", body.ToString(), null);
        }

        async Task Meeting(PageContext ctx, int id, string pin)
        {
            var attendee = _site.Api.FindByPin(ctx.Conference.Id, pin);
            if (attendee == null)
            {
                await LoginForm(ctx, ctx.Posted || !string.IsNullOrEmpty(pin) ? "The PIN is not known for this conference." : null);
                return;
            }
            Remember(ctx, attendee);
            var meeting = _site.Api.FindMeeting(id);
            if (meeting == null || meeting.ConferenceId != ctx.Conference.Id || (meeting.FromSpeakerId != attendee.SpeakerId && meeting.ToSpeakerId != attendee.SpeakerId))
            {
                await Page(ctx, "Meeting", "<p id=\"error\" class=\"error\">There is no such meeting of yours.</p>", null, 404);
                return;
            }
            var action = ctx.Field("action");
            if (action == "accept" && meeting.Status == "pending" && meeting.ToSpeakerId == attendee.SpeakerId)
            {
                lock (_site.Data.Meetings) (meeting.Status, meeting.Changed) = ("confirmed", DateTime.UtcNow);
                await MeetingDone(ctx, meeting, attendee, "updateMeeting", "The meeting is confirmed.");
                return;
            }
            if (action == "cancel" && meeting.Status != "cancelled")
            {
                lock (_site.Data.Meetings) (meeting.Status, meeting.Changed) = ("cancelled", DateTime.UtcNow);
                await MeetingDone(ctx, meeting, attendee, "updateMeeting", "The meeting is cancelled.");
                return;
            }
            var json = ApiEndpoints.MeetingJson(meeting, attendee.SpeakerId);
            var status = (string)json["Status"];
            var body = new StringBuilder();
            body.Append("<p>Meeting with <span id=\"with\">").Append(Html(Other(meeting, attendee)?.FullName)).Append("</span></p>")
                .Append("<p>Time: <span id=\"time\">").Append(Html((string)json["SuggestedTimeString"])).Append("</span></p>")
                .Append("<p>Place or topic: <span id=\"info\">").Append(Html(meeting.Info)).Append("</span></p>")
                .Append("<p>Status: <span id=\"status\">").Append(Html(status)).Append("</span></p>")
                .Append("<form id=\"meeting\" method=\"post\">").Append(Hidden("pin", attendee.Pin));
            if (status == "NeedConfirmation")
                body.Append("<button id=\"accept\" name=\"action\" value=\"accept\" type=\"submit\">Accept</button> ");
            if (status != "Cancelled")
                body.Append("<button id=\"cancel\" name=\"action\" value=\"cancel\" type=\"submit\">Cancel meeting</button>");
            body.Append("</form>");
            await Page(ctx, "Meeting", body.ToString(), null);
        }

        Task MeetingDone(PageContext ctx, MeetingData meeting, AttendeeData viewer, string bridgeCall, string message)
        {
            var json = ApiEndpoints.MeetingJson(meeting, viewer.SpeakerId);
            _site.Data.MeetingStatusCodes.TryGetValue((string)json["Status"], out var code);
            var script = Bridge(bridgeCall, meeting.Id, (int)json["ProfileToId"], (string)json["SuggestedTimeString"], code) + "\n" + Bridge("close") + "\n";
            return Page(ctx, "Meeting", "<p id=\"message\">" + Html(message) + "</p>", script);
        }

        AttendeeData Other(MeetingData meeting, AttendeeData viewer)
        {
            var other = meeting.FromSpeakerId == viewer.SpeakerId ? meeting.ToSpeakerId : meeting.FromSpeakerId;
            return _site.Data.Attendees.FirstOrDefault(a => a.ConferenceId == meeting.ConferenceId && a.SpeakerId == other);
        }

        static void Remember(PageContext ctx, AttendeeData attendee)
        {
            var options = new CookieOptions { Path = "/", HttpOnly = false };
            ctx.Call.Http.Response.Cookies.Append("pin", attendee.Pin, options);
            ctx.Call.Http.Response.Cookies.Append("eventId", attendee.ConferenceId.ToString(CultureInfo.InvariantCulture), options);
        }

        static Task Page(PageContext ctx, string title, string body, string script, int status = 200)
        {
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width\">")
                .Append("<title>").Append(Html(title)).Append("</title>")
                .Append("<style>body{font-family:sans-serif;margin:1em}label{display:block;margin-top:.5em}.error{color:#b00}</style></head>\n<body>\n")
                .Append("<h1 id=\"title\">").Append(Html(title)).Append("</h1>\n")
                .Append(body).Append('\n');
            var setTitle = Bridge("setTitle", title) + "\n";
            html.Append("<script>\nif (window.BravodorSDKImpl) {\n").Append(setTitle).Append(script ?? string.Empty).Append("}\n</script>\n");
            // The same calls as the device's web view reads them (it runs no script): one comment each.
            foreach (var line in (setTitle + script).Split('\n', StringSplitOptions.RemoveEmptyEntries))
                html.Append("<!-- bridge: ").Append(line.TrimEnd(';')).Append(" -->\n");
            html.Append("</body></html>\n");
            return ctx.Call.Text(status, html.ToString(), "text/html; charset=utf-8");
        }

        /// <summary>
        /// One line calling the app's JS bridge with literal arguments.
        /// </summary>
        static string Bridge(string method, params object[] args)
        {
            return "BravodorSDKImpl." + method + "(" + string.Join(", ", args.Select(a => a is string s ? JsonSerializer.Serialize(s, Call.Relaxed).Replace("</", "<\\/") : Convert.ToString(a, CultureInfo.InvariantCulture))) + ");";
        }

        static string Input(string name, string label, string value, string type = "text")
        {
            return "<label for=\"" + name + "\">" + Html(label) + "</label> <input id=\"" + name + "\" name=\"" + name + "\" type=\"" + type + "\" value=\"" + Html(value) + "\">";
        }

        static string Hidden(string name, string value) => "<input type=\"hidden\" name=\"" + name + "\" value=\"" + Html(value) + "\">";

        static string Html(string text) => WebUtility.HtmlEncode(text ?? string.Empty);
    }
}
