// Stand-in for PushSharp.Client's PushClient (GCM registration on the device). The push service is the backend stand-in
// at http://backend.local/push/gcm/ (reached through the process's default proxy; protocol: stubs/Server/PushEndpoints.cs
// and /work/notes/protocols.md):
//   POST register {"senderIds": [..]} -> {"registrationId"} ; POST unregister {"registrationId"} ;
//   GET poll?registrationId=.. -> [{"id", "data": {"key": "value", ..}}, ..] (long poll; 404 = unknown, register again).
// Register keeps the registration id in the shared preferences "PushSharp.Client" (an app keeps its id across starts, as
// with GCM), answers with the broadcast com.google.android.c2dm.intent.REGISTRATION (extra registration_id, or error /
// unregistered), then polls in the background and hands each message to the app as the broadcast
// com.google.android.c2dm.intent.RECEIVE whose string extras are the message's data. The app's
// PushHandlerBroadcastReceiverBase receiver passes both to its PushHandlerServiceBase service.

using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace PushSharp.Client
{
    public class PushClient
    {
        internal const string ActionRegistration = "com.google.android.c2dm.intent.REGISTRATION";
        internal const string ActionReceive = "com.google.android.c2dm.intent.RECEIVE";
        internal const string ExtraRegistrationId = "registration_id";
        internal const string ExtraUnregistered = "unregistered";
        internal const string ExtraError = "error";
        internal const string ErrorServiceNotAvailable = "SERVICE_NOT_AVAILABLE";

        const string ServiceUri = "http://backend.local/push/gcm/";
        const string PreferencesName = "PushSharp.Client";
        const string KeyRegistrationId = "registrationId";
        static readonly TimeSpan MaxBackoff = TimeSpan.FromMinutes(2);

        static readonly object _lock = new object();
        static CancellationTokenSource _polling;
        static TimeSpan _backoff = TimeSpan.FromSeconds(2);

        /// <summary>
        /// The device has the push service; only a missing context is refused.
        /// </summary>
        public static void CheckDevice(Context context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
        }

        /// <summary>
        /// Throws InvalidOperationException unless the app declares a [BroadcastReceiver] derived from
        /// PushHandlerBroadcastReceiverBase&lt;TService&gt; that takes the RECEIVE and REGISTRATION intents, and a
        /// [Service] TService.
        /// </summary>
        public static void CheckManifest(Context context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var app = Android.Host.Device.AppAssembly ?? context.ApplicationContext.GetType().Assembly;
            var receiver = app.GetTypes().FirstOrDefault(t => !t.IsAbstract && ServiceOf(t) != null);
            if (receiver == null)
                throw new InvalidOperationException("The app declares no receiver derived from PushHandlerBroadcastReceiverBase<TService>.");
            if (receiver.GetCustomAttribute<BroadcastReceiverAttribute>() == null)
                throw new InvalidOperationException(receiver.FullName + " lacks [BroadcastReceiver].");
            var actions = receiver.GetCustomAttributes<IntentFilterAttribute>().SelectMany(f => f.Actions ?? new string[0]).ToList();
            foreach (var action in new[] { ActionReceive, ActionRegistration })
                if (!actions.Contains(action))
                    throw new InvalidOperationException(receiver.FullName + " has no intent filter for " + action + ".");
            if (ServiceOf(receiver).GetCustomAttribute<ServiceAttribute>() == null)
                throw new InvalidOperationException(ServiceOf(receiver).FullName + " lacks [Service].");
        }

        /// <summary>
        /// Registers with the push service (or keeps the id this app already has) and starts receiving its messages; the
        /// result arrives as the REGISTRATION broadcast.
        /// </summary>
        public static void Register(Context context, params string[] senderIds)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var appContext = context.ApplicationContext ?? context;
            senderIds = senderIds ?? new string[0];
            CancellationTokenSource polling;
            lock (_lock)
            {
                _polling?.Cancel();
                _polling = polling = new CancellationTokenSource();
            }
            Task.Run(() => Run(appContext, senderIds, polling.Token));
        }

        /// <summary>
        /// Stops receiving and drops the registration; the result arrives as the REGISTRATION broadcast with unregistered.
        /// </summary>
        public static void UnRegister(Context context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var appContext = context.ApplicationContext ?? context;
            lock (_lock)
            {
                _polling?.Cancel();
                _polling = null;
            }
            var id = GetRegistrationId(appContext);
            Store(appContext, string.Empty);
            if (string.IsNullOrEmpty(id))
                return;
            Task.Run(async () =>
            {
                try
                {
                    await Post("unregister", new JsonObject { ["registrationId"] = id }, CancellationToken.None).ConfigureAwait(false);
                }
                catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
                {
                    // An id the service no longer knows (or cannot be told of now) is unregistered all the same.
                }
                Broadcast(appContext, ActionRegistration, intent => intent.PutExtra(ExtraUnregistered, id));
            });
        }

        public static bool IsRegistered(Context context) => !string.IsNullOrEmpty(GetRegistrationId(context));

        /// <summary>
        /// The id the push service gave this app, or "" when it has none.
        /// </summary>
        public static string GetRegistrationId(Context context)
        {
            return Preferences(context).GetString(KeyRegistrationId, string.Empty);
        }

        /// <summary>
        /// Registers again after a growing delay (after a recoverable error that the app chose to retry).
        /// </summary>
        internal static void RetryLater(Context context, string[] senderIds)
        {
            TimeSpan delay;
            lock (_lock)
            {
                delay = _backoff;
                _backoff = TimeSpan.FromTicks(Math.Min(_backoff.Ticks * 2, MaxBackoff.Ticks));
            }
            Task.Delay(delay).ContinueWith(_ => Register(context, senderIds));
        }

        static async Task Run(Context context, string[] senderIds, CancellationToken stop)
        {
            var id = GetRegistrationId(context);
            var announce = true;
            // A loop of an app the device has since relaunched (another Application) ends.
            while (!stop.IsCancellationRequested && (Application.Context == null || Application.Context == context))
            {
                try
                {
                    if (string.IsNullOrEmpty(id))
                    {
                        var body = new JsonObject { ["senderIds"] = new JsonArray(senderIds.Select(s => (JsonNode)s).ToArray()) };
                        id = (string)(await Post("register", body, stop).ConfigureAwait(false))["registrationId"];
                        Store(context, id);
                        announce = true;
                    }
                    if (announce)
                    {
                        lock (_lock)
                            _backoff = TimeSpan.FromSeconds(2);
                        var registered = id;
                        Broadcast(context, ActionRegistration, intent => intent.PutExtra(ExtraRegistrationId, registered));
                        announce = false;
                    }
                    var messages = await Poll(id, stop).ConfigureAwait(false);
                    if (messages == null)
                    {
                        id = null;
                        continue;
                    }
                    foreach (var message in messages.OfType<JsonObject>())
                        Broadcast(context, ActionReceive, intent =>
                        {
                            foreach (var pair in message["data"] as JsonObject ?? new JsonObject())
                                intent.PutExtra(pair.Key, pair.Value is JsonValue value && value.TryGetValue<string>(out var text) ? text : pair.Value?.ToJsonString());
                        });
                }
                catch (OperationCanceledException) when (stop.IsCancellationRequested)
                {
                    return;
                }
                catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is System.Text.Json.JsonException)
                {
                    if (string.IsNullOrEmpty(id))
                    {
                        // Not registered: the app hears of it and decides whether to retry (see PushHandlerServiceBase).
                        Broadcast(context, ActionRegistration, intent => intent.PutExtra(ExtraError, ErrorServiceNotAvailable));
                        return;
                    }
                    try
                    {
                        await Task.Delay(TimeSpan.FromSeconds(2), stop).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The messages queued for the id (waiting for them up to the service's long-poll time), or null when the
        /// service does not know the id.
        /// </summary>
        static async Task<JsonArray> Poll(string id, CancellationToken stop)
        {
            using (var client = new HttpClient())
            using (var response = await client.GetAsync(ServiceUri + "poll?registrationId=" + Uri.EscapeDataString(id), stop).ConfigureAwait(false))
            {
                if (response.StatusCode == HttpStatusCode.NotFound)
                    return null;
                var text = await response.Content.ReadAsStringAsync(stop).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    throw new HttpRequestException("Push service: " + (int)response.StatusCode + " " + text, null, response.StatusCode);
                return JsonNode.Parse(text).AsArray();
            }
        }

        static async Task<JsonNode> Post(string path, JsonObject body, CancellationToken stop)
        {
            using (var client = new HttpClient())
            using (var content = new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json"))
            using (var response = await client.PostAsync(ServiceUri + path, content, stop).ConfigureAwait(false))
            {
                var text = await response.Content.ReadAsStringAsync(stop).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    throw new HttpRequestException("Push service: " + (int)response.StatusCode + " " + text, null, response.StatusCode);
                return JsonNode.Parse(text);
            }
        }

        static void Broadcast(Context context, string action, Action<Intent> fill)
        {
            var intent = new Intent(action);
            fill(intent);
            context.SendBroadcast(intent);
        }

        static ISharedPreferences Preferences(Context context)
        {
            return context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);
        }

        static void Store(Context context, string registrationId)
        {
            var editor = Preferences(context).Edit();
            editor.PutString(KeyRegistrationId, registrationId);
            editor.Commit();
        }

        /// <summary>
        /// TService of a type derived from PushHandlerBroadcastReceiverBase&lt;TService&gt;, else null.
        /// </summary>
        static Type ServiceOf(Type type)
        {
            for (; type != null; type = type.BaseType)
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(PushHandlerBroadcastReceiverBase<>))
                    return type.GetGenericArguments()[0];
            return null;
        }
    }
}
