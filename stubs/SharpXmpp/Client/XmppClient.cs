// Stand-in for Sharp.Xmpp's XmppClient: chat relayed over HTTP through the backend stand-in (no XMPP wire protocol).
//
// Protocol (what the backend stand-in serves), on http://{hostname}:{port}/xmpp/ (port 5222 unless given), reached
// through the process's default HTTP proxy. Bodies and answers are JSON; a JID is a string "node@domain[/resource]".
//   POST login     {"user": username, "password": password, "priority": n, "offlineMessagesPreload": bool}
//                  -> 200 {"session": "token", "jid": "user@domain/resource"}   (the user is then available)
//                     401/403 -> wrong credentials (AuthenticationException)
//   POST logout    {"session": token}                                      -> 200 (the user is then offline)
//   GET  poll?session={token}   long poll: the server holds it until it has something for this session or about 25 s
//                  have passed -> 200 [stanza, ...] (possibly []), oldest first, each given once:
//                    {"type": "message", "id": "...", "from": jid, "to": jid, "body": "...", "messageType": "chat"}
//                    {"type": "presence", "from": jid, "availability": "online|offline|away|chat|dnd|xa", "status": "..."}
//                    {"type": "roster", "item": {"jid": jid, "name": "...", "groups": ["All", ...]}, "removed": bool}
//                    {"type": "subscribe", "from": jid}        (someone asks to see this user's presence)
//                  any non-2xx (e.g. 401 for an unknown session) ends the connection: ConnectionError
//   POST send      {"session", "id", "to": jid, "body", "messageType": "chat"}                   -> 200
//   GET  roster?session={token}                       -> 200 [{"jid", "name", "groups": [...]}, ...]
//   POST roster/add     {"session", "jid", "name", "groups": [...]}   adds or replaces the item   -> 200
//   POST roster/remove  {"session", "jid"}                                                       -> 200
//   POST subscribe      {"session", "jid"}   asks the contact for its presence                    -> 200
//   POST approve        {"session", "jid"}   grants a contact's subscription request              -> 200
//   Errors: any non-2xx with {"error": "message"} -> XmppException(message); no answer at all -> IOException.
// Roster changes of this user (its own or made by others) come back as "roster" stanzas; presence changes of its
// contacts as "presence" stanzas.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sharp.Xmpp.Im;

namespace Sharp.Xmpp.Client
{
    public class XmppClient : IDisposable
    {
        readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        readonly string _baseUrl;
        string _session;
        CancellationTokenSource _stopPolling;

        public XmppClient(string hostname, string username, string password, int port = 5222)
        {
            if (string.IsNullOrEmpty(hostname)) throw new ArgumentNullException(nameof(hostname));
            Hostname = hostname;
            Username = username;
            Password = password;
            Port = port;
            AutoRoster = true;
            _baseUrl = string.Format("http://{0}:{1}/xmpp/", hostname, port);
        }

        public string Hostname { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public int Port { get; private set; }

        /// <summary>
        /// The full JID the server gave this session.
        /// </summary>
        public Jid Jid { get; private set; }

        public bool Connected { get; private set; }

        /// <summary>
        /// When true, roster changes pushed by the server raise RosterUpdated.
        /// </summary>
        public bool AutoRoster { get; set; }

        /// <summary>
        /// When true, the client grants every subscription request it receives; else they are left unanswered.
        /// </summary>
        public bool AutoRosterApproveSubscriptionRequests { get; set; }

        /// <summary>
        /// Passed to the server at login.
        /// </summary>
        public bool OfflineMessagesPreloadMode { get; set; }

        public sbyte Priority { get; set; }

        /// <summary>
        /// The connection was lost after Connect; raised on the polling thread.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ConnectionError;

        public event EventHandler<MessageEventArgs> MessageReceived;

        public event EventHandler<RosterUpdatedEventArgs> RosterUpdated;

        public event EventHandler<StatusEventArgs> StatusChanged;

        /// <summary>
        /// Logs in and starts the background poll that raises the events. Blocks until the server answers.
        /// </summary>
        public void Connect()
        {
            if (Connected) throw new InvalidOperationException("The client is already connected.");
            var answer = (JObject)Send(HttpMethod.Post, "login", new JObject
            {
                ["user"] = Username,
                ["password"] = Password,
                ["priority"] = Priority,
                ["offlineMessagesPreload"] = OfflineMessagesPreloadMode
            }, true, CancellationToken.None);
            _session = answer.Value<string>("session");
            Jid = new Jid(answer.Value<string>("jid") ?? new Jid(Hostname, Username).ToString());
            Connected = true;
            _stopPolling = new CancellationTokenSource();
            var token = _stopPolling.Token;
            new Thread(() => Poll(token)) { IsBackground = true, Name = "XmppClient poll" }.Start();
        }

        public void Disconnect()
        {
            _stopPolling?.Cancel();
            if (Connected)
            {
                Connected = false;
                // The session ends on this side whether or not the relay hears of the logout.
                try
                {
                    Send(HttpMethod.Post, "logout", new JObject { ["session"] = _session }, false, CancellationToken.None);
                }
                catch (Exception e) when (e is System.IO.IOException || e is XmppException)
                {
                }
            }
        }

        /// <summary>
        /// Sends the message from this session's JID (message.From is set to it).
        /// </summary>
        public void SendMessage(Message message)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));
            AssertConnected();
            message.From = Jid;
            Send(HttpMethod.Post, "send", new JObject
            {
                ["session"] = _session,
                ["id"] = message.Id,
                ["to"] = message.To?.ToString(),
                ["body"] = message.Body,
                ["messageType"] = message.Type.ToString().ToLowerInvariant()
            }, false, CancellationToken.None);
        }

        public IEnumerable<RosterItem> GetRoster()
        {
            AssertConnected();
            var items = Send(HttpMethod.Get, "roster?session=" + Uri.EscapeDataString(_session), null, false, CancellationToken.None) as JArray;
            return (items ?? new JArray()).OfType<JObject>().Select(ToRosterItem).ToList();
        }

        public void AddContact(Jid jid, string name = null, params string[] groups)
        {
            if (jid == null) throw new ArgumentNullException(nameof(jid));
            AssertConnected();
            Send(HttpMethod.Post, "roster/add", new JObject
            {
                ["session"] = _session,
                ["jid"] = jid.ToString(),
                ["name"] = name,
                ["groups"] = new JArray(groups ?? new string[0])
            }, false, CancellationToken.None);
        }

        public void RemoveContact(Jid jid)
        {
            PostJid("roster/remove", jid);
        }

        public void RequestSubscription(Jid jid)
        {
            PostJid("subscribe", jid);
        }

        public void Dispose()
        {
            _stopPolling?.Cancel();
            _http.Dispose();
        }

        void PostJid(string path, Jid jid)
        {
            if (jid == null) throw new ArgumentNullException(nameof(jid));
            AssertConnected();
            Send(HttpMethod.Post, path, new JObject { ["session"] = _session, ["jid"] = jid.ToString() }, false, CancellationToken.None);
        }

        void AssertConnected()
        {
            if (!Connected) throw new InvalidOperationException("The client is not connected.");
        }

        void Poll(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                JArray stanzas;
                try
                {
                    stanzas = Send(HttpMethod.Get, "poll?session=" + Uri.EscapeDataString(_session), null, false, token) as JArray;
                }
                catch (Exception e)
                {
                    if (token.IsCancellationRequested)
                        return;
                    Connected = false;
                    ConnectionError?.Invoke(this, new ErrorEventArgs(e));
                    return;
                }
                foreach (var stanza in (stanzas ?? new JArray()).OfType<JObject>())
                {
                    if (token.IsCancellationRequested)
                        return;
                    Dispatch(stanza);
                }
            }
        }

        void Dispatch(JObject stanza)
        {
            switch (stanza.Value<string>("type"))
            {
                case "message":
                    var from = ParseJid(stanza.Value<string>("from"));
                    MessageType type;
                    var message = new Message
                    {
                        Id = stanza.Value<string>("id"),
                        From = from,
                        To = ParseJid(stanza.Value<string>("to")) ?? Jid,
                        Body = stanza.Value<string>("body"),
                        Type = Enum.TryParse(stanza.Value<string>("messageType"), true, out type) ? type : MessageType.Chat
                    };
                    MessageReceived?.Invoke(this, new MessageEventArgs(from, message));
                    break;
                case "presence":
                    Availability availability;
                    if (!Enum.TryParse(stanza.Value<string>("availability"), true, out availability))
                        availability = Availability.Online;
                    StatusChanged?.Invoke(this, new StatusEventArgs(ParseJid(stanza.Value<string>("from")), new Status(availability, stanza.Value<string>("status"))));
                    break;
                case "roster":
                    if (AutoRoster)
                        RosterUpdated?.Invoke(this, new RosterUpdatedEventArgs(ToRosterItem((JObject)stanza["item"]), stanza.Value<bool?>("removed") == true));
                    break;
                case "subscribe":
                    if (AutoRosterApproveSubscriptionRequests)
                        PostJid("approve", ParseJid(stanza.Value<string>("from")));
                    break;
            }
        }

        static Jid ParseJid(string jid)
        {
            return string.IsNullOrEmpty(jid) ? null : new Jid(jid);
        }

        static RosterItem ToRosterItem(JObject item)
        {
            var groups = item["groups"] as JArray;
            return new RosterItem(new Jid(item.Value<string>("jid")), item.Value<string>("name"),
                groups == null ? null : groups.Select(g => (string)g));
        }

        JToken Send(HttpMethod method, string path, JObject body, bool login, CancellationToken token)
        {
            var request = new HttpRequestMessage(method, _baseUrl + path);
            if (body != null)
                request.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            string text;
            try
            {
                response = _http.Send(request, token);
                text = response.Content.ReadAsStringAsync(token).GetAwaiter().GetResult();
            }
            catch (HttpRequestException e)
            {
                throw new System.IO.IOException(string.Format("The chat server {0}:{1} could not be reached.", Hostname, Port), e);
            }
            catch (OperationCanceledException e) when (!token.IsCancellationRequested)
            {
                throw new System.IO.IOException(string.Format("The chat server {0}:{1} did not answer.", Hostname, Port), e);
            }
            if (!response.IsSuccessStatusCode)
            {
                string error = null;
                try { error = (JToken.Parse(text) as JObject)?.Value<string>("error"); } catch (JsonException) { }
                error = error ?? string.Format("The chat server answered {0} {1}.", (int)response.StatusCode, response.ReasonPhrase);
                if (login && (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden))
                    throw new AuthenticationException(error);
                throw new XmppException(error);
            }
            return string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text);
        }
    }
}
