// Stand-in for the app's XMPP chat server: chat relayed between users over HTTP in the protocol of
// stubs/SharpXmpp/Client/XmppClient.cs (see its top comment and /work/notes/protocols.md).

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace BackendStandIn
{
    /// <summary>
    /// On a chat host, http://{host}:5222/xmpp/: login, logout, poll, send, roster, roster/add, roster/remove,
    /// subscribe, approve. Users are the attendees with a chat user (password: their networking PIN); a user's address
    /// is user@{chat host}. Messages to a user with no open session are kept and given at the next login, and a chat
    /// push (the keys of the app's ChatPushMessage) goes to the tag "user-{pin}" of the push service. Presence: a user
    /// sees the presence of the contacts who granted it, by "approve" or by having the user in their roster already
    /// when it asks; a contact asked with "subscribe" gets a "subscribe" stanza (again at each login until it answers).
    /// A session that has not polled for 90 s is closed. Rosters and subscriptions last as long as the server runs.
    /// The roster groups "AcceptedBy" and "BlockedBy" are the server's: an item has them while the contact has the user
    /// in its own roster group "Accepted" or "Blocked" (the user gets the item again when that changes).
    /// </summary>
    public sealed class ChatRelay : IDisposable
    {
        static readonly TimeSpan PollWait = TimeSpan.FromSeconds(25);
        static readonly TimeSpan SessionTimeout = TimeSpan.FromSeconds(90);

        readonly Site _site;
        readonly object _lock = new object();
        readonly CancellationTokenSource _stop = new CancellationTokenSource();
        readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        readonly Dictionary<string, List<JsonObject>> _offline = new Dictionary<string, List<JsonObject>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Dictionary<string, JsonObject>> _rosters = new Dictionary<string, Dictionary<string, JsonObject>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, HashSet<string>> _granted = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, HashSet<string>> _asking = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        public ChatRelay(Site site)
        {
            _site = site;
        }

        sealed class Session
        {
            public string Token;
            public string User;
            public string Domain;
            public string Jid;
            public DateTime LastSeen;
            public readonly Queue<JsonObject> Stanzas = new Queue<JsonObject>();
            public readonly SemaphoreSlim Signal = new SemaphoreSlim(0);
        }

        public async Task<bool> Handle(Call call)
        {
            if (!call.Path.StartsWith("/xmpp/", StringComparison.Ordinal)) return false;
            var action = call.Path.Substring("/xmpp/".Length).TrimEnd('/');
            if (action == "poll" && HttpMethods.IsGet(call.Method))
            {
                await Poll(call);
                return true;
            }
            if (action == "roster" && HttpMethods.IsGet(call.Method))
            {
                JsonArray items = null;
                lock (_lock)
                {
                    var session = Find(call.Query("session"));
                    if (session != null)
                        items = new JsonArray(Roster(session.User).Keys.Select(c => (JsonNode)View(session.User, c)).ToArray());
                }
                if (items == null)
                    await call.Error(401, "Unknown session.");
                else
                    await call.Json(200, items);
                return true;
            }
            if (!HttpMethods.IsPost(call.Method)) return false;
            var body = await call.ReadJsonObject();
            if (action == "login")
            {
                await Login(call, body);
                return true;
            }
            string error;
            int status = 200;
            lock (_lock)
            {
                var session = Find((string)body["session"]);
                if (session == null)
                {
                    status = 401;
                    error = "Unknown session.";
                }
                else
                {
                    error = Act(action, session, body, out status);
                }
            }
            if (error != null)
                await call.Error(status, error);
            else
                await call.Json(200, new JsonObject());
            return true;
        }

        async Task Login(Call call, JsonObject body)
        {
            var user = (string)body["user"];
            var password = (string)body["password"];
            var attendee = _site.Data.Attendees.FirstOrDefault(a => !string.IsNullOrEmpty(a.ChatUser) && string.Equals(a.ChatUser, user, StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrEmpty(password) && a.Pin.Split('-').Last() == password.Split('-').Last());
            if (attendee == null)
            {
                await call.Error(401, "Not authorized: wrong user name or password.");
                return;
            }
            Session session;
            lock (_lock)
            {
                Sweep();
                var domain = call.Http.Request.Host.Host;
                session = new Session
                {
                    Token = Guid.NewGuid().ToString("N"),
                    User = attendee.ChatUser,
                    Domain = domain,
                    Jid = attendee.ChatUser + "@" + domain + "/app-" + Guid.NewGuid().ToString("N").Substring(0, 6),
                    LastSeen = DateTime.UtcNow
                };
                var wasOnline = IsOnline(session.User);
                _sessions[session.Token] = session;
                // What the user missed: presence of the contacts that granted it, pending requests, kept messages.
                foreach (var contact in _granted.Where(g => g.Value.Contains(session.User)).Select(g => g.Key))
                    session.Stanzas.Enqueue(Presence(contact, domain));
                foreach (var asker in Set(_asking, session.User))
                    session.Stanzas.Enqueue(new JsonObject { ["type"] = "subscribe", ["from"] = asker + "@" + domain });
                if (_offline.TryGetValue(session.User, out var kept))
                {
                    foreach (var message in kept)
                        session.Stanzas.Enqueue(message);
                    _offline.Remove(session.User);
                }
                if (session.Stanzas.Count > 0)
                    session.Signal.Release();
                if (!wasOnline)
                    BroadcastPresence(session.User);
            }
            await call.Json(200, new JsonObject { ["session"] = session.Token, ["jid"] = session.Jid });
        }

        /// <summary>
        /// Returns an error message, or null when done.
        /// </summary>
        string Act(string action, Session session, JsonObject body, out int status)
        {
            status = 400;
            var jid = (string)body["jid"];
            var contact = Node(jid);
            switch (action)
            {
                case "logout":
                    Close(session);
                    return null;
                case "send":
                    var to = Node((string)body["to"]);
                    var recipient = _site.Data.Attendees.FirstOrDefault(a => string.Equals(a.ChatUser, to, StringComparison.OrdinalIgnoreCase));
                    if (recipient == null)
                    {
                        status = 404;
                        return "No chat user " + (string)body["to"] + ".";
                    }
                    var message = new JsonObject
                    {
                        ["type"] = "message",
                        ["id"] = (string)body["id"] ?? Guid.NewGuid().ToString("N"),
                        ["from"] = session.Jid,
                        ["to"] = recipient.ChatUser + "@" + session.Domain,
                        ["body"] = (string)body["body"],
                        ["messageType"] = (string)body["messageType"] ?? "chat"
                    };
                    if (IsOnline(recipient.ChatUser))
                        Deliver(recipient.ChatUser, message);
                    else
                    {
                        if (!_offline.TryGetValue(recipient.ChatUser, out var kept))
                            _offline[recipient.ChatUser] = kept = new List<JsonObject>();
                        kept.Add(message);
                        PushToOffline(session, recipient, (string)body["body"]);
                    }
                    return null;
                case "roster/add":
                    if (contact == null) return "A jid is needed.";
                    // Each roster item holds only a jid, a name and groups. A standard XMPP roster
                    // item also carries a subscription state ("none", "to", "from" or "both") and
                    // a pending mark while a request waits; items here have neither.
                    var item = new JsonObject
                    {
                        ["jid"] = contact + "@" + session.Domain,
                        ["name"] = (string)body["name"],
                        ["groups"] = new JsonArray(((body["groups"] as JsonArray) ?? new JsonArray()).Select(g => (string)g)
                            .Where(g => g != "AcceptedBy" && g != "BlockedBy").Select(g => (JsonNode)g).ToArray())
                    };
                    Roster(session.User)[contact] = item;
                    Deliver(session.User, new JsonObject { ["type"] = "roster", ["item"] = View(session.User, contact), ["removed"] = false });
                    Mirror(contact, session.User);
                    // Having someone in one's roster grants what they asked for.
                    if (Set(_asking, session.User).Remove(contact))
                        Grant(session.User, contact, session.Domain);
                    return null;
                case "roster/remove":
                    if (contact == null) return "A jid is needed.";
                    if (Roster(session.User).Remove(contact, out var removed))
                        Deliver(session.User, new JsonObject { ["type"] = "roster", ["item"] = removed, ["removed"] = true });
                    Mirror(contact, session.User);
                    Set(_granted, session.User).Remove(contact);
                    Set(_granted, contact).Remove(session.User);
                    return null;
                case "subscribe":
                    if (contact == null) return "A jid is needed.";
                    // A request is granted at once when the contact already has the user in its
                    // roster, and roster/add above likewise grants a pending request. On a
                    // standard XMPP server a roster entry alone grants no subscription: the
                    // contact gets the request and must answer it.
                    if (Set(_granted, contact).Contains(session.User) || Roster(contact).ContainsKey(session.User))
                        Grant(contact, session.User, session.Domain);
                    else if (Set(_asking, contact).Add(session.User))
                        Deliver(contact, new JsonObject { ["type"] = "subscribe", ["from"] = session.User + "@" + session.Domain });
                    return null;
                case "approve":
                    if (contact == null) return "A jid is needed.";
                    Set(_asking, session.User).Remove(contact);
                    Grant(session.User, contact, session.Domain);
                    return null;
                default:
                    status = 404;
                    return "Unknown chat action " + action + ".";
            }
        }

        async Task Poll(Call call)
        {
            Session session;
            lock (_lock)
            {
                session = Find(call.Query("session"));
                if (session != null) session.LastSeen = DateTime.UtcNow;
            }
            if (session == null)
            {
                await call.Error(401, "Unknown session.");
                return;
            }
            try
            {
                using (var both = CancellationTokenSource.CreateLinkedTokenSource(_stop.Token, call.Http.RequestAborted))
                    await session.Signal.WaitAsync(PollWait, both.Token);
            }
            catch (OperationCanceledException)
            {
            }
            JsonArray stanzas;
            lock (_lock)
            {
                session.LastSeen = DateTime.UtcNow;
                if (!_sessions.ContainsKey(session.Token))
                {
                    stanzas = null;
                }
                else
                {
                    stanzas = new JsonArray(session.Stanzas.Cast<JsonNode>().ToArray());
                    session.Stanzas.Clear();
                    while (session.Signal.Wait(0)) { }
                }
            }
            if (stanzas == null)
                await call.Error(401, "The session was closed.");
            else
                await call.Json(200, stanzas);
        }

        void Grant(string user, string to, string domain)
        {
            Set(_granted, user).Add(to);
            Deliver(to, Presence(user, domain));
        }

        JsonObject Presence(string user, string domain)
        {
            return new JsonObject
            {
                ["type"] = "presence",
                ["from"] = user + "@" + domain,
                ["availability"] = IsOnline(user) ? "online" : "offline",
                ["status"] = null
            };
        }

        void BroadcastPresence(string user)
        {
            foreach (var watcher in Set(_granted, user))
                foreach (var session in _sessions.Values.Where(s => string.Equals(s.User, watcher, StringComparison.OrdinalIgnoreCase)))
                {
                    session.Stanzas.Enqueue(Presence(user, session.Domain));
                    session.Signal.Release();
                }
        }

        void Deliver(string user, JsonObject stanza)
        {
            foreach (var session in _sessions.Values.Where(s => string.Equals(s.User, user, StringComparison.OrdinalIgnoreCase)))
            {
                session.Stanzas.Enqueue((JsonObject)stanza.DeepClone());
                session.Signal.Release();
            }
        }

        void PushToOffline(Session from, AttendeeData recipient, string body)
        {
            var sender = _site.Data.Attendees.FirstOrDefault(a => string.Equals(a.ChatUser, from.User, StringComparison.OrdinalIgnoreCase));
            if (sender == null || string.IsNullOrEmpty(recipient.Pin)) return;
            _site.Push.SendToTag("user-" + recipient.Pin, new JsonObject
            {
                ["chatMessage"] = body,
                ["chatUsername"] = sender.FullName,
                ["chatIdentifier"] = sender.ChatUser + "@" + from.Domain,
                ["notificationTitle"] = sender.FullName,
                ["eventId"] = recipient.ConferenceId.ToString(),
                ["shouldAccept"] = Roster(recipient.ChatUser).ContainsKey(sender.ChatUser) ? "false" : "true"
            });
        }

        /// <summary>
        /// The user's roster item for the contact, with the groups the contact's own roster gives it.
        /// </summary>
        JsonObject View(string user, string contact)
        {
            var item = (JsonObject)Roster(user)[contact].DeepClone();
            if (Roster(contact).TryGetValue(user, out var theirs))
            {
                var groups = ((JsonArray)theirs["groups"]).Select(g => (string)g).ToList();
                if (groups.Contains("Accepted")) ((JsonArray)item["groups"]).Add("AcceptedBy");
                if (groups.Contains("Blocked")) ((JsonArray)item["groups"]).Add("BlockedBy");
            }
            return item;
        }

        /// <summary>
        /// Gives the user its item for the contact again (after the contact's roster changed), when it has one.
        /// </summary>
        void Mirror(string user, string contact)
        {
            if (Roster(user).ContainsKey(contact))
                Deliver(user, new JsonObject { ["type"] = "roster", ["item"] = View(user, contact), ["removed"] = false });
        }

        bool IsOnline(string user) => _sessions.Values.Any(s => string.Equals(s.User, user, StringComparison.OrdinalIgnoreCase));

        Session Find(string token)
        {
            Sweep();
            return token != null && _sessions.TryGetValue(token, out var session) ? session : null;
        }

        void Close(Session session)
        {
            if (!_sessions.Remove(session.Token)) return;
            session.Signal.Release();
            if (!IsOnline(session.User))
                BroadcastPresence(session.User);
        }

        void Sweep()
        {
            var now = DateTime.UtcNow;
            foreach (var stale in _sessions.Values.Where(s => now - s.LastSeen > SessionTimeout).ToList())
                Close(stale);
        }

        Dictionary<string, JsonObject> Roster(string user)
        {
            if (!_rosters.TryGetValue(user, out var roster))
                _rosters[user] = roster = new Dictionary<string, JsonObject>(StringComparer.OrdinalIgnoreCase);
            return roster;
        }

        static HashSet<string> Set(Dictionary<string, HashSet<string>> sets, string user)
        {
            if (!sets.TryGetValue(user, out var set))
                sets[user] = set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            return set;
        }

        /// <summary>
        /// The node of "node@domain/resource".
        /// </summary>
        static string Node(string jid)
        {
            if (string.IsNullOrEmpty(jid)) return null;
            var at = jid.IndexOf('@');
            return at > 0 ? jid.Substring(0, at) : jid.Split('/')[0];
        }

        public void Dispose()
        {
            _stop.Cancel();
        }
    }
}
