// Stand-in for the app's backend hosts: routes each request by its host to the part of the backend that serves it.

using System;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace BackendStandIn
{
    /// <summary>
    /// Hosts by role (see server.json): base = the API, storage = the conference update folders and images,
    /// networking = the networking web pages and API, mobile = the Azure tables, chat = the chat relay (port 5222),
    /// time, twitter (+ twitterImages), vk and facebook (social sign-in), backend (backend.local: the CA certificate and the push service), vendor.
    /// Any other host gets 502.
    /// </summary>
    public sealed class Site
    {
        public Site(Data data, Certificates certificates)
        {
            Data = data;
            Certificates = certificates;
            Api = new ApiEndpoints(this);
            Content = new ContentEndpoints(this);
            Pages = new NetworkingPages(this);
            Tables = new AzureTables(this);
            Chat = new ChatRelay(this);
            Push = new PushEndpoints(this);
            Twitter = new TwitterEndpoints(this);
            Social = new SocialEndpoints(this);
        }

        public Data Data { get; }
        public Certificates Certificates { get; }
        public ApiEndpoints Api { get; }
        public ContentEndpoints Content { get; }
        public NetworkingPages Pages { get; }
        public AzureTables Tables { get; }
        public ChatRelay Chat { get; }
        public PushEndpoints Push { get; }
        public TwitterEndpoints Twitter { get; }
        public SocialEndpoints Social { get; }

        public bool Serves(string host) => Data.Resolve(host) != null;

        public async Task Handle(HttpContext http, bool tls)
        {
            var role = Data.Resolve(http.Request.Host.Host);
            if (role == null)
            {
                await Call.Error(http, 502, "This stand-in does not serve the host " + http.Request.Host.Host + ".");
                return;
            }
            var call = new Call(this, http, role, tls ? "https" : "http");
            bool handled;
            try
            {
                switch (role.Role)
                {
                    case "base":
                        handled = await Api.Handle(call) || await Pages.HandleShared(call);
                        break;
                    case "storage":
                        handled = await Content.Handle(call);
                        break;
                    case "networking":
                        handled = await Api.HandleNetworking(call) || await Pages.Handle(call);
                        break;
                    case "mobile":
                        handled = await Tables.Handle(call);
                        break;
                    case "chat":
                        handled = await Chat.Handle(call);
                        break;
                    case "time":
                        handled = await HandleTime(call);
                        break;
                    case "twitter":
                    case "twitterImages":
                        handled = await Twitter.Handle(call);
                        break;
                    case "vk":
                    case "facebook":
                        handled = await Social.Handle(call);
                        break;
                    case "backend":
                        handled = await HandleBackend(call);
                        break;
                    case "vendor":
                        handled = await Pages.HandleShared(call);
                        break;
                    default:
                        handled = false;
                        break;
                }
            }
            catch (JsonException e)
            {
                await call.Error(400, "The body is not valid JSON: " + e.Message);
                return;
            }
            if (!handled && !http.Response.HasStarted)
                await call.Error(404, "Not found: " + http.Request.Method + " " + http.Request.Path + http.Request.QueryString);
        }

        async Task<bool> HandleTime(Call call)
        {
            if (call.Path != "/api/GetUTCTime") return false;
            await call.Json(200, new JsonObject { ["timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
            return true;
        }

        async Task<bool> HandleBackend(Call call)
        {
            if (call.Path == "/ca.cer" && HttpMethods.IsGet(call.Http.Request.Method))
            {
                await call.Text(200, Certificates.CaPem, "application/x-pem-file");
                return true;
            }
            return await Push.Handle(call);
        }
    }

    /// <summary>
    /// One request: its host role, scheme and the helpers to answer it.
    /// </summary>
    public sealed class Call
    {
        public Call(Site site, HttpContext http, HostRole role, string scheme)
        {
            Site = site;
            Http = http;
            Role = role;
            Scheme = scheme;
        }

        public Site Site { get; }
        public HttpContext Http { get; }
        public HostRole Role { get; }
        public string Scheme { get; }
        public string Path => Http.Request.Path.Value ?? "/";
        public string Method => Http.Request.Method;
        public string Query(string name) => Http.Request.Query[name].ToString();

        /// <summary>
        /// scheme://host of the request's environment for a role, e.g. the storage host of the environment a request
        /// to the API came to.
        /// </summary>
        public string Url(string role)
        {
            if (Role.Role == role) return Scheme + "://" + Http.Request.Host.Value;
            var host = Role.Environment?.Host(role) ?? Site.Data.Environments[0].Host(role);
            return Scheme + "://" + host;
        }

        public string Expand(string text, string folder = null)
        {
            if (text == null) return null;
            if (text.IndexOf("{{", StringComparison.Ordinal) < 0) return text;
            var chat = Role.Environment?.Host("chat") ?? Site.Data.Environments[0].Host("chat");
            return Data.Days(text).Replace("{{scheme}}", Scheme)
                .Replace("{{base}}", Url("base"))
                .Replace("{{storage}}", Url("storage"))
                .Replace("{{networking}}", Url("networking"))
                .Replace("{{chat}}", chat)
                .Replace("{{folder}}", folder ?? Url("storage"));
        }

        public async Task<string> ReadBody()
        {
            using (var reader = new StreamReader(Http.Request.Body, Encoding.UTF8))
                return await reader.ReadToEndAsync();
        }

        /// <summary>
        /// The body as a JSON object; an empty body gives an empty object, anything else that is not an object throws
        /// JsonException (answered 400).
        /// </summary>
        public async Task<JsonObject> ReadJsonObject()
        {
            var text = await ReadBody();
            if (string.IsNullOrWhiteSpace(text)) return new JsonObject();
            return JsonNode.Parse(text) as JsonObject ?? throw new JsonException("A JSON object was expected.");
        }

        /// <summary>
        /// JSON as written here: non-ASCII text and HTML characters are kept as they are.
        /// </summary>
        public static readonly JsonSerializerOptions Relaxed = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public Task Json(int status, JsonNode body) => Text(status, body == null ? "null" : body.ToJsonString(Relaxed), "application/json; charset=utf-8");

        public Task Error(int status, string message) => Error(Http, status, message);

        public static Task Error(HttpContext http, int status, string message)
        {
            http.Response.StatusCode = status;
            http.Response.ContentType = "application/json; charset=utf-8";
            return http.Response.WriteAsync(new JsonObject { ["error"] = message }.ToJsonString(Relaxed));
        }

        public Task Text(int status, string text, string contentType)
        {
            Http.Response.StatusCode = status;
            Http.Response.ContentType = contentType;
            return Http.Response.WriteAsync(text ?? string.Empty);
        }

        public async Task Bytes(int status, byte[] bytes, string contentType)
        {
            Http.Response.StatusCode = status;
            Http.Response.ContentType = contentType;
            Http.Response.ContentLength = bytes.Length;
            await Http.Response.Body.WriteAsync(bytes, 0, bytes.Length);
        }

        public static string ContentType(string path)
        {
            switch (System.IO.Path.GetExtension(path).ToLowerInvariant())
            {
                case ".json": return "application/json; charset=utf-8";
                case ".xml": return "application/xml; charset=utf-8";
                case ".html": case ".htm": return "text/html; charset=utf-8";
                case ".txt": return "text/plain; charset=utf-8";
                case ".css": return "text/css; charset=utf-8";
                case ".js": return "application/javascript; charset=utf-8";
                case ".png": return "image/png";
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".pdf": return "application/pdf";
                case ".zip": return "application/zip";
                default: return "application/octet-stream";
            }
        }

        public static bool IsText(string path)
        {
            return ContentType(path).Contains("charset");
        }
    }
}
