// Stand-in for the push services the app uses (GCM for the device, an Azure Notification Hub for tags), on
// http(s)://backend.local/push/. The device-side stand-ins (PushSharp client, Notification Hub client) talk to it.
//
// GCM-like, one queue of messages per device registration:
//   POST /push/gcm/register    {"senderIds": [..]}           -> 200 {"registrationId": "..."} (a new device token)
//   POST /push/gcm/unregister  {"registrationId"}            -> 200 {} ; 404 unknown
//   GET  /push/gcm/poll?registrationId=..   long poll: held until a message is there or about 25 s have passed
//                                          -> 200 [{"id": "...", "data": {"key": "value", ..}}, ..] oldest first, each
//                                             given once (possibly []); 404 for an unknown registration (register again)
//   POST /push/gcm/send        {"to": registrationId, "data": {..}}  -> 200 {"delivered": 1} ; 404 unknown
//   The data of a message are the extras of the intent the device hands to the app (all values strings), e.g.
//   {"alert": "title", "inAppMessage": "text"} or the chat keys chatMessage, chatUsername, chatIdentifier,
//   notificationTitle, eventId, shouldAccept.
// Notification-Hub-like, registrations of device tokens by tag, per hub name:
//   POST   /push/hubs/{hub}/registrations  {"pnsHandle": registrationId, "tags": ["event-1", ..]}
//                                          -> 201 {"registrationId", "pnsHandle", "tags"}
//   GET    /push/hubs/{hub}/registrations?tag=..&top=N  -> 200 [registration, ..]; a tag matches the registration's tags
//   GET    /push/hubs/{hub}/registrations?channel=..&top=N  -> 200 [registration, ..] of that pnsHandle
//   DELETE /push/hubs/{hub}/registrations/{registrationId}  -> 200 {} ; 404 unknown
//   POST   /push/hubs/{hub}/messages?tag=..  body {"key": "value", ..}  -> 200 {"delivered": n}: the data go once to
//                                             each device token that has a registration with the tag in that hub
//   POST   /push/messages?tag=..            the same over all hubs
// A hub client given a connection string "Endpoint=sb://backend.local/;..." reaches the hub {hub} at
// http://backend.local/push/hubs/{hub}/. Nothing is kept across runs of the server.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace BackendStandIn
{
    public sealed class PushEndpoints : IDisposable
    {
        static readonly Regex HubPath = new Regex("^/push/hubs/([^/]+)/(registrations|messages)(?:/([^/]+))?/?$");

        readonly Site _site;
        readonly object _lock = new object();
        readonly CancellationTokenSource _stop = new CancellationTokenSource();
        readonly Dictionary<string, Device> _devices = new Dictionary<string, Device>();
        readonly List<Registration> _registrations = new List<Registration>();

        public PushEndpoints(Site site)
        {
            _site = site;
        }

        sealed class Device
        {
            public readonly Queue<JsonObject> Messages = new Queue<JsonObject>();
            public readonly SemaphoreSlim Signal = new SemaphoreSlim(0);
        }

        sealed class Registration
        {
            public string Hub;
            public string Id;
            public string Handle;
            public List<string> Tags;

            public JsonObject Json() => new JsonObject
            {
                ["registrationId"] = Id,
                ["pnsHandle"] = Handle,
                ["tags"] = new JsonArray(Tags.Select(t => (JsonNode)t).ToArray())
            };
        }

        public async Task<bool> Handle(Call call)
        {
            var path = call.Path;
            if (!path.StartsWith("/push/", StringComparison.Ordinal)) return false;
            if (path == "/push/gcm/poll" && HttpMethods.IsGet(call.Method))
            {
                await Poll(call, call.Query("registrationId"));
                return true;
            }
            var hub = HubPath.Match(path);
            if (hub.Success && hub.Groups[2].Value == "registrations" && !hub.Groups[3].Success && HttpMethods.IsGet(call.Method))
            {
                var tag = call.Query("tag");
                var channel = call.Query("channel");
                var top = int.TryParse(call.Query("top"), out var n) ? n : 100;
                JsonArray found;
                lock (_lock)
                    found = new JsonArray(_registrations.Where(r => r.Hub == hub.Groups[1].Value && (string.IsNullOrEmpty(tag) || r.Tags.Contains(tag)) && (string.IsNullOrEmpty(channel) || r.Handle == channel))
                        .Take(top).Select(r => (JsonNode)r.Json()).ToArray());
                await call.Json(200, found);
                return true;
            }
            if (hub.Success && hub.Groups[2].Value == "registrations" && hub.Groups[3].Success && HttpMethods.IsDelete(call.Method))
            {
                int removed;
                lock (_lock)
                    removed = _registrations.RemoveAll(r => r.Hub == hub.Groups[1].Value && r.Id == hub.Groups[3].Value);
                if (removed == 0)
                    await call.Error(404, "No registration " + hub.Groups[3].Value + ".");
                else
                    await call.Json(200, new JsonObject());
                return true;
            }
            if (!HttpMethods.IsPost(call.Method)) return false;
            var body = await call.ReadJsonObject();
            if (path == "/push/gcm/register")
            {
                var id = Guid.NewGuid().ToString("N");
                lock (_lock)
                    _devices[id] = new Device();
                await call.Json(200, new JsonObject { ["registrationId"] = id });
                return true;
            }
            if (path == "/push/gcm/unregister")
            {
                Device device = null;
                lock (_lock)
                {
                    var id = (string)body["registrationId"];
                    if (id != null && _devices.TryGetValue(id, out device))
                        _devices.Remove(id);
                }
                if (device == null)
                    await call.Error(404, "Unknown registration.");
                else
                {
                    device.Signal.Release();
                    await call.Json(200, new JsonObject());
                }
                return true;
            }
            if (path == "/push/gcm/send")
            {
                var delivered = Deliver(new[] { (string)body["to"] }, body["data"] as JsonObject ?? new JsonObject());
                if (delivered == 0)
                    await call.Error(404, "Unknown registration.");
                else
                    await call.Json(200, new JsonObject { ["delivered"] = delivered });
                return true;
            }
            if (hub.Success && hub.Groups[2].Value == "registrations" && !hub.Groups[3].Success)
            {
                var registration = new Registration
                {
                    Hub = hub.Groups[1].Value,
                    Id = Guid.NewGuid().ToString("N"),
                    Handle = (string)body["pnsHandle"],
                    Tags = (body["tags"] as JsonArray ?? new JsonArray()).Select(t => (string)t).Where(t => !string.IsNullOrEmpty(t)).Distinct().ToList()
                };
                if (string.IsNullOrEmpty(registration.Handle))
                {
                    await call.Error(400, "A pnsHandle is needed.");
                    return true;
                }
                lock (_lock)
                    _registrations.Add(registration);
                await call.Json(201, registration.Json());
                return true;
            }
            if (hub.Success && hub.Groups[2].Value == "messages" && !hub.Groups[3].Success)
            {
                await call.Json(200, new JsonObject { ["delivered"] = SendToTag(call.Query("tag"), body, hub.Groups[1].Value) });
                return true;
            }
            if (path == "/push/messages")
            {
                await call.Json(200, new JsonObject { ["delivered"] = SendToTag(call.Query("tag"), body) });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the data to every device token with a registration carrying the tag (in one hub, or all of them);
        /// returns the number of devices reached.
        /// </summary>
        public int SendToTag(string tag, JsonObject data, string hub = null)
        {
            if (string.IsNullOrEmpty(tag)) return 0;
            List<string> handles;
            lock (_lock)
                handles = _registrations.Where(r => (hub == null || r.Hub == hub) && r.Tags.Contains(tag)).Select(r => r.Handle).Distinct().ToList();
            return Deliver(handles, data);
        }

        int Deliver(IEnumerable<string> handles, JsonObject data)
        {
            var values = new JsonObject();
            foreach (var pair in data)
                values[pair.Key] = pair.Value == null ? null : pair.Value is JsonValue v && v.TryGetValue<string>(out var s) ? s : pair.Value.ToJsonString();
            var delivered = 0;
            lock (_lock)
                foreach (var handle in handles)
                    if (handle != null && _devices.TryGetValue(handle, out var device))
                    {
                        device.Messages.Enqueue(new JsonObject { ["id"] = Guid.NewGuid().ToString("N"), ["data"] = values.DeepClone() });
                        device.Signal.Release();
                        delivered++;
                    }
            return delivered;
        }

        async Task Poll(Call call, string id)
        {
            Device device;
            lock (_lock)
                _devices.TryGetValue(id ?? string.Empty, out device);
            if (device == null)
            {
                await call.Error(404, "Unknown registration.");
                return;
            }
            try
            {
                using (var both = CancellationTokenSource.CreateLinkedTokenSource(_stop.Token, call.Http.RequestAborted))
                    await device.Signal.WaitAsync(TimeSpan.FromSeconds(25), both.Token);
            }
            catch (OperationCanceledException)
            {
            }
            JsonArray messages;
            lock (_lock)
            {
                messages = new JsonArray(device.Messages.Cast<JsonNode>().ToArray());
                device.Messages.Clear();
                while (device.Signal.Wait(0)) { }
            }
            await call.Json(200, messages);
        }

        public void Dispose()
        {
            _stop.Cancel();
        }
    }
}
