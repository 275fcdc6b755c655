// Stand-in for the phone the app runs on: the backend stand-in as its network (behind a proxy, its CA trusted), the
// device stand-in (Android.Host.Device) running the app, and the user's hands (tap, type, back, drawer, camera, push,
// links, clock). Tests drive it in-process; Program.cs reads the same commands from a console or a file.

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Android.Content;
using Android.Host;
using BackendStandIn;

namespace DeviceStandIn
{
    public sealed partial class Phone
    {
        /// <summary>
        /// How long a command waits for the device to settle (long enough for a loaded machine running several devices).
        /// </summary>
        public static readonly TimeSpan SettleTimeout = TimeSpan.FromSeconds(30);

        const string ActionReceive = "com.google.android.c2dm.intent.RECEIVE";

        Phone(BackendServer server)
        {
            Server = server;
        }

        /// <summary>
        /// The backend stand-in this phone's network leads to.
        /// </summary>
        public BackendServer Server { get; }

        /// <summary>
        /// Starts the backend stand-in (its data folder: backendDataDirectory, else data/ beside this program) on a free
        /// port, makes it the phone's network (proxy, trusted CA), then launches the app with its private folder in
        /// dataDirectory (null: a new temporary one) and waits for it to settle.
        /// </summary>
        public static Phone Start(string dataDirectory = null, string backendDataDirectory = null)
        {
            var server = BackendServer.Start(backendDataDirectory ?? Path.Combine(AppContext.BaseDirectory, "data"));
            try
            {
                TrustCertificate(server.CaCertificatePath);
                var proxy = new WebProxy("127.0.0.1", server.Port);
                HttpClient.DefaultProxy = proxy;
#pragma warning disable SYSLIB0014
                WebRequest.DefaultWebProxy = proxy;
#pragma warning restore SYSLIB0014
                foreach (var scheme in new[] { "http", "https" })
                {
                    Java.Lang.JavaSystem.SetProperty(scheme + ".proxyHost", "127.0.0.1");
                    Java.Lang.JavaSystem.SetProperty(scheme + ".proxyPort", server.Port.ToString());
                }
                CheckNetwork();
                HttpWatch.Install();
                Device.Launch(Assembly.Load(new AssemblyName("Events.Android")), dataDirectory);
            }
            catch
            {
                server.Stop();
                throw;
            }
            var phone = new Phone(server);
            phone.WaitForIdle();
            return phone;
        }

        /// <summary>
        /// Installs the backend's CA as a trusted root of this user (as a phone with that certificate installed has it),
        /// so that TLS chains of the hosts it serves build.
        /// </summary>
        static void TrustCertificate(string pemFile)
        {
            using (var ca = X509Certificate2.CreateFromPem(File.ReadAllText(pemFile)))
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                if (store.Certificates.Find(X509FindType.FindByThumbprint, ca.Thumbprint, false).Count == 0)
                    store.Add(ca);
            }
        }

        /// <summary>
        /// An https request through the proxy to a host the backend serves: fails when the proxy or the CA is not in place.
        /// </summary>
        static void CheckNetwork()
        {
            using (var client = new HttpClient())
            {
                try
                {
                    client.GetStringAsync("https://time.eventdata.example/api/GetUTCTime").GetAwaiter().GetResult();
                }
                catch (HttpRequestException e)
                {
                    throw new InvalidOperationException("The phone cannot reach the backend stand-in over https: " + e.Message, e);
                }
            }
        }

        /// <summary>
        /// Stops the backend stand-in (the app stays as it is; a new Start launches it again).
        /// </summary>
        public void Stop()
        {
            Server.Stop();
        }

        // ---- settling ----

        /// <summary>
        /// Waits until the device has settled: the main thread has nothing due, no request of the app is on its way
        /// (long polls do not count) and the process has been nearly idle for a short while. False on timeout.
        /// </summary>
        public bool WaitForIdle(TimeSpan? timeout = null)
        {
            var end = DateTime.UtcNow + (timeout ?? SettleTimeout);
            var window = TimeSpan.FromMilliseconds(150);
            using (var process = Process.GetCurrentProcess())
            {
                while (true)
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Device.WaitForIdle(left))
                        return false;
                    if (HttpWatch.InFlight > 0)
                    {
                        Thread.Sleep(20);
                        continue;
                    }
                    process.Refresh();
                    var cpu = process.TotalProcessorTime;
                    var requests = HttpWatch.Started;
                    var clock = Stopwatch.StartNew();
                    Thread.Sleep(window);
                    process.Refresh();
                    var busy = (process.TotalProcessorTime - cpu).TotalMilliseconds > clock.Elapsed.TotalMilliseconds * 0.3;
                    if (!busy && HttpWatch.InFlight == 0 && HttpWatch.Started == requests && Device.WaitForIdle(TimeSpan.Zero))
                        return true;
                }
            }
        }

        /// <summary>
        /// Waits until the text shows on the screen (views, dialogs, toasts, notifications); false on timeout.
        /// </summary>
        public bool WaitFor(string text, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (true)
            {
                if (Render(false).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
                if (DateTime.UtcNow >= end)
                    return false;
                Thread.Sleep(50);
            }
        }

        // ---- the user's commands ----

        /// <summary>
        /// Presses Back.
        /// </summary>
        public void Back()
        {
            Device.Back();
            WaitForIdle();
        }

        /// <summary>
        /// Opens the drawer of the current activity (waiting for it to show up as Tap does); false when it has none.
        /// </summary>
        public bool Menu()
        {
            var opened = Soon(() =>
            {
                var drawers = Views(Device.TopActivity?.Window?.PeekDecorView()).OfType<Android.Support.V4.Widget.DrawerLayout>().FirstOrDefault();
                if (drawers == null)
                    return false;
                for (var i = 0; i < drawers.ChildCount; i++)
                {
                    if (drawers.IsDrawerView(drawers.GetChildAt(i)))
                    {
                        drawers.OpenDrawer(drawers.GetChildAt(i));
                        return true;
                    }
                }
                return false;
            }, false);
            WaitForIdle();
            return opened;
        }

        /// <summary>
        /// Puts a code with this text in front of the camera: the app's next scan reads it.
        /// </summary>
        public void Scan(string text)
        {
            ZXing.Mobile.MobileBarcodeScanner.NextScan = text;
        }

        /// <summary>
        /// What the next social sign-in screen answers: the account's properties ("access_token=.. user_id=.."), or
        /// none (the user cancels).
        /// </summary>
        public void SignIn(string properties)
        {
            var account = properties.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => p[1]);
            Xamarin.Auth.OAuth2Authenticator.NextResult = account.Count == 0 ? null : account;
        }

        /// <summary>
        /// A push message to this device, data = a JSON object whose keys and values become the intent's string extras.
        /// When the app has a push registration the backend's push service sends it there (the app's own client then
        /// receives it); else it comes as the RECEIVE broadcast that the app's push receiver takes. Returns how it went.
        /// </summary>
        public string Push(string json)
        {
            var data = JsonNode.Parse(json).AsObject();
            var application = Device.Application ?? throw new InvalidOperationException("The app is not launched.");
            var registration = Device.Invoke(() => PushSharp.Client.PushClient.GetRegistrationId(application));
            if (!string.IsNullOrEmpty(registration))
            {
                var received = new Received();
                Device.Invoke(() => application.RegisterReceiver(received, new IntentFilter(ActionReceive)));
                try
                {
                    using (var client = new HttpClient())
                    using (var content = new StringContent(new JsonObject { ["to"] = registration, ["data"] = data.DeepClone() }.ToJsonString(), Encoding.UTF8, "application/json"))
                    using (var response = client.PostAsync("http://backend.local/push/gcm/send", content).GetAwaiter().GetResult())
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            var arrived = received.Signal.Wait(SettleTimeout);
                            WaitForIdle();
                            return arrived ? "pushed through the backend to registration " + registration
                                : "pushed through the backend to registration " + registration + " (not received yet)";
                        }
                    }
                }
                finally
                {
                    Device.Invoke(() => application.UnregisterReceiver(received));
                }
            }
            var intent = new Intent(ActionReceive);
            foreach (var pair in data)
                intent.PutExtra(pair.Key, pair.Value is JsonValue value && value.TryGetValue<string>(out var text) ? text : pair.Value?.ToJsonString());
            Device.Invoke(() => application.SendBroadcast(intent));
            WaitForIdle();
            return "pushed as a broadcast (the app has no push registration)";
        }

        sealed class Received : BroadcastReceiver
        {
            public readonly ManualResetEventSlim Signal = new ManualResetEventSlim();

            public override void OnReceive(Context context, Intent intent) => Signal.Set();
        }

        /// <summary>
        /// Opens a link as Android does for one tapped outside the app (ACTION_VIEW, category BROWSABLE); when several
        /// activities claim it, the one named by chosen (its Java name, as picked in Android's chooser), else the first.
        /// </summary>
        public void Link(string url, string chosen = null)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            intent.AddCategory(Intent.CategoryBrowsable);
            if (chosen != null)
                intent.SetClassName(Device.Application.PackageName, chosen);
            Device.StartIntent(intent);
            WaitForIdle();
        }

        /// <summary>
        /// Takes the backend down (its hosts stop answering) or brings it back.
        /// </summary>
        public void ServerDown(bool down)
        {
            Server.Down = down;
            WaitForIdle();
        }

        /// <summary>
        /// The user changes the device language: the default locale becomes the tag's and LOCALE_CHANGED goes out.
        /// </summary>
        public void Locale(string tag)
        {
            Device.Invoke(() =>
            {
                Java.Util.Locale.Default = Java.Util.Locale.ForLanguageTag(tag);
                Device.Application.SendBroadcast(new Intent(Intent.ActionLocaleChanged));
            });
            WaitForIdle();
        }

        /// <summary>
        /// The user turns the network off (the phone's requests fail, as with the backend down) or on again.
        /// </summary>
        public void Network(bool on)
        {
            Server.Down = !on;
            Device.Invoke(() => Device.SetNetwork(on));
            WaitForIdle();
        }

        /// <summary>
        /// The user sets the device clock forward (or back) by the minutes.
        /// </summary>
        public void Clock(int minutes)
        {
            Device.Invoke(() => Device.SetClock(TimeSpan.FromMinutes(minutes)));
            WaitForIdle();
        }

        /// <summary>
        /// The user picks a time zone.
        /// </summary>
        public void TimeZone(string zone)
        {
            Device.Invoke(() => Device.SetTimeZone(zone));
            WaitForIdle();
        }

        int _hitsShown, _crashRecordsShown;

        /// <summary>
        /// What left the phone for the analytics and crash-reporting services since the last call, one line each.
        /// </summary>
        public string Reports()
        {
            WaitForIdle();
            var hits = Android.Gms.Analytics.GoogleAnalytics.Hits;
            var records = Xamarin.Insights.Records;
            var text = new StringBuilder();
            foreach (var hit in hits.Skip(_hitsShown))
                text.AppendLine("analytics: " + string.Join(" ", hit.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + Quote(p.Value))));
            foreach (var record in records.Skip(_crashRecordsShown))
                text.AppendLine("crash reporter: " + record);
            _hitsShown = hits.Count;
            _crashRecordsShown = records.Count;
            return text.ToString().TrimEnd();
        }

        /// <summary>
        /// Moves the device clock forward.
        /// </summary>
        public void Wait(int minutes)
        {
            Device.AdvanceClock(TimeSpan.FromMinutes(minutes));
            WaitForIdle();
        }

        /// <summary>
        /// Fires the alarms that are due on the device clock; returns how many went off.
        /// </summary>
        public int Alarms()
        {
            var fired = Device.FireDueAlarms();
            WaitForIdle();
            return fired;
        }

        /// <summary>
        /// Counts the HTTP requests of this process that are on their way (long polls, whose path ends in /poll, left out).
        /// </summary>
        static class HttpWatch
        {
            static readonly ConcurrentDictionary<HttpRequestMessage, byte> open = new ConcurrentDictionary<HttpRequestMessage, byte>();
            static long started;
            static int installed;

            public static int InFlight => open.Count;

            public static long Started => Interlocked.Read(ref started);

            public static void Install()
            {
                if (Interlocked.Exchange(ref installed, 1) == 0)
                    DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
                    {
                        if (listener.Name == "HttpHandlerDiagnosticListener")
                            listener.Subscribe(new Observer<KeyValuePair<string, object>>(OnEvent));
                    }));
            }

            static void OnEvent(KeyValuePair<string, object> e)
            {
                var request = e.Value?.GetType().GetProperty("Request")?.GetValue(e.Value) as HttpRequestMessage;
                if (request == null)
                    return;
                if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                {
                    if (request.RequestUri?.AbsolutePath.EndsWith("/poll", StringComparison.Ordinal) == true)
                        return;
                    Interlocked.Increment(ref started);
                    open[request] = 0;
                }
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                    open.TryRemove(request, out _);
            }

            sealed class Observer<T> : IObserver<T>
            {
                readonly Action<T> _next;

                public Observer(Action<T> next)
                {
                    _next = next;
                }

                public void OnNext(T value) => _next(value);
                public void OnError(Exception error) { }
                public void OnCompleted() { }
            }
        }
    }
}
