// Stand-in for ByteSmith.WindowsAzure.Messaging's NotificationHub: registrations of a device token by tags, kept at the
// backend stand-in (protocol: stubs/Server/PushEndpoints.cs and /work/notes/protocols.md). A connection string
// "Endpoint=sb://{host}/;SharedAccessKeyName=..;SharedAccessKey=.." and the hub path {hub} give the hub's address
// http://{host}/push/hubs/{hub}/ (reached through the process's default proxy):
//   GET    registrations?tag={tag}&top={n}  -> [{"registrationId", "pnsHandle", "tags": [..]}, ..]
//   GET    registrations?channel={pnsHandle}&top={n}  -> the same, for the registrations of that device token
//   POST   registrations {"pnsHandle", "tags": [..]}  -> 201 {"registrationId", "pnsHandle", "tags"}
//   DELETE registrations/{registrationId}  -> 200 ; 404 unknown
// A non-2xx answer throws HttpRequestException.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace ByteSmith.WindowsAzure.Messaging
{
    public class Registration
    {
        public string RegistrationId { get; set; }

        public List<string> Tags { get; set; } = new List<string>();

        internal static Registration FromJson(JsonNode json) => new Registration
        {
            RegistrationId = (string)json["registrationId"],
            Tags = (json["tags"] as JsonArray ?? new JsonArray()).Select(t => (string)t).ToList()
        };
    }

    public class NotificationHub
    {
        readonly Uri _hubUri;

        public NotificationHub(string notificationHubPath, string connectionString)
        {
            if (string.IsNullOrEmpty(notificationHubPath)) throw new ArgumentNullException(nameof(notificationHubPath));
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentNullException(nameof(connectionString));
            var endpoint = connectionString.Split(';')
                .Select(part => part.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2 && pair[0].Trim().Equals("Endpoint", StringComparison.OrdinalIgnoreCase))
                .Select(pair => pair[1].Trim())
                .FirstOrDefault();
            if (endpoint == null || !Uri.TryCreate(endpoint, UriKind.Absolute, out var endpointUri))
                throw new ArgumentException("The connection string has no Endpoint.", nameof(connectionString));
            _hubUri = new Uri("http://" + endpointUri.Authority + "/push/hubs/" + Uri.EscapeDataString(notificationHubPath) + "/");
        }

        /// <summary>
        /// The registrations that carry the tag, at most top of them.
        /// </summary>
        public async Task<List<Registration>> GetRegistrationsByTagAsync(string tag, int top)
        {
            var json = await Send(HttpMethod.Get, "registrations?tag=" + Uri.EscapeDataString(tag ?? string.Empty) + "&top=" + top, null).ConfigureAwait(false);
            return json.AsArray().Select(Registration.FromJson).ToList();
        }

        /// <summary>
        /// The registrations of the device token, at most top of them.
        /// </summary>
        public async Task<List<Registration>> GetRegistrationsByChannelAsync(string pnsHandle, int top)
        {
            var json = await Send(HttpMethod.Get, "registrations?channel=" + Uri.EscapeDataString(pnsHandle ?? string.Empty) + "&top=" + top, null).ConfigureAwait(false);
            return json.AsArray().Select(Registration.FromJson).ToList();
        }

        /// <summary>
        /// Registers the device token (the push service's registration id) under the tags.
        /// </summary>
        public async Task<Registration> CreateRegistrationAsync(string pnsHandle, IEnumerable<string> tags)
        {
            var body = new JsonObject
            {
                ["pnsHandle"] = pnsHandle,
                ["tags"] = new JsonArray((tags ?? Enumerable.Empty<string>()).Select(t => (JsonNode)t).ToArray())
            };
            return Registration.FromJson(await Send(HttpMethod.Post, "registrations", body).ConfigureAwait(false));
        }

        public Task DeleteRegistrationAsync(Registration registration)
        {
            if (registration == null) throw new ArgumentNullException(nameof(registration));
            return Send(HttpMethod.Delete, "registrations/" + Uri.EscapeDataString(registration.RegistrationId), null);
        }

        async Task<JsonNode> Send(HttpMethod method, string path, JsonNode body)
        {
            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(method, new Uri(_hubUri, path)))
            {
                if (body != null)
                    request.Content = new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json");
                using (var response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException("Notification hub: " + (int)response.StatusCode + " " + text, null, response.StatusCode);
                    return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
                }
            }
        }
    }
}
