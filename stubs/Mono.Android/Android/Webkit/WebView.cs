// Stand-in for Mono.Android's Android.Webkit WebView and clients. A page is fetched (http(s) through
// HttpClient with the process's default proxy, file:/// and file:///android_asset/ from disk, data given
// to LoadData) and its clients are told as Android tells them (OnPageStarted, OnProgressChanged,
// OnReceivedError, OnPageFinished) on the main thread. There is no JavaScript engine: a page asks for
// calls of the objects added with AddJavascriptInterface with lines in its HTML
//   <!-- bridge: name.method(arg1, "arg2") -->   or   <script data-bridge="name.method" data-args='[...]'>
// which are made, after the page finished, in document order on the Java bridge thread.
// A page's forms take what is typed into their fields and are sent by their submit buttons (TypeIntoField, SubmitForm).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Newtonsoft.Json.Linq;

namespace Android.Webkit
{
	public enum ClientError
	{
		Unknown = -1, HostLookup = -2, UnsupportedAuthScheme = -3, Authentication = -4, ProxyAuthentication = -5,
		Connect = -6, Io = -7, Timeout = -8, RedirectLoop = -9, UnsupportedScheme = -10, FailedSslHandshake = -11,
		BadUrl = -12, File = -13, FileNotFound = -14, TooManyRequests = -15,
	}

	[AttributeUsage (AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute
	{
	}

	public interface IValueCallback : IJavaObject
	{
		void OnReceiveValue (Java.Lang.Object value);
	}

	[Register ("android/webkit/WebSettings", DoNotGenerateAcw = true)]
	public class WebSettings : Java.Lang.Object
	{
		internal WebSettings () { }
		protected WebSettings (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// The user agent is a fixed string. On Android, the default user agent depends on the
		/// device, the Android version and the WebView version.
		/// </summary>
		internal const string DefaultUserAgent = "Mozilla/5.0 (Linux; Android 7.0; Device Build/NRD90M; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/58.0.3029.83 Mobile Safari/537.36";

		public virtual bool JavaScriptEnabled { get; set; }
		public virtual bool DomStorageEnabled { get; set; }
		public virtual bool AllowFileAccess { get; set; } = true;
		public virtual bool AllowContentAccess { get; set; } = true;
		public virtual bool AllowFileAccessFromFileURLs { get; set; }
		public virtual bool AllowUniversalAccessFromFileURLs { get; set; }
		public virtual string DefaultTextEncodingName { get; set; } = "UTF-8";
		public virtual string UserAgentString { get; set; } = DefaultUserAgent;
	}

	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
	public class WebViewClient : Java.Lang.Object
	{
		public WebViewClient () { }
		protected WebViewClient (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;
		public virtual void OnPageStarted (WebView view, string url, Bitmap favicon) { }
		public virtual void OnPageFinished (WebView view, string url) { }
		public virtual void OnLoadResource (WebView view, string url) { }
		public virtual void OnReceivedError (WebView view, ClientError errorCode, string description, string failingUrl) { }
		public virtual WebResourceResponse ShouldInterceptRequest (WebView view, IWebResourceRequest request) => ShouldInterceptRequest (view, request.Url?.ToString ());
		public virtual WebResourceResponse ShouldInterceptRequest (WebView view, string url) => null;
	}

	public interface IWebResourceRequest : IJavaObject
	{
		Android.Net.Uri Url { get; }
	}

	sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
	{
		public WebResourceRequest (string url) { Url = Android.Net.Uri.Parse (url); }
		public Android.Net.Uri Url { get; }
	}

	/// <summary>A page (or resource) a client gives in place of the one the URL would load.</summary>
	[Register ("android/webkit/WebResourceResponse", DoNotGenerateAcw = true)]
	public class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse (string mimeType, string encoding, Stream data)
		{
			MimeType = mimeType;
			Encoding = encoding;
			Data = data;
		}
		public string MimeType { get; set; }
		public string Encoding { get; set; }
		public Stream Data { get; set; }
	}

	[Register ("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
	public class WebChromeClient : Java.Lang.Object
	{
		public WebChromeClient () { }
		protected WebChromeClient (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual void OnProgressChanged (WebView view, int newProgress) { }
		public virtual void OnReceivedTitle (WebView view, string title) { }
	}

	[Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
	public class WebView : AbsoluteLayout
	{
		static readonly HttpClient http = new HttpClient (new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { Timeout = TimeSpan.FromSeconds (30) };
		static readonly BlockingCollection<Action> bridgeQueue = new BlockingCollection<Action> ();
		static Thread bridgeThread;

		readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object> ();
		readonly List<string> history = new List<string> ();
		int historyIndex = -1;
		int generation;
		WebViewClient client;
		WebChromeClient chromeClient;
		string pendingHistoryUrl;

		public WebView (Context context) : this (context, null) { }
		public WebView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public WebView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
			Focusable = true;
			FocusableInTouchMode = true;
		}
		protected WebView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// This does nothing. On Android, it turns remote debugging of web contents through
		/// DevTools on or off.
		/// </summary>
		public static void SetWebContentsDebuggingEnabled (bool enabled) { }

		public WebSettings Settings { get; } = new WebSettings ();
		public string Url { get; private set; }
		public string Title { get; private set; }
		public int Progress { get; private set; } = 100;

		/// <summary>Every script given to EvaluateJavascript or loaded as a javascript: URL, in order.</summary>
		public IList<string> EvaluatedScripts { get; } = new List<string> ();

		/// <summary>The page as loaded (HTML text), or null before the first page.</summary>
		public string PageSource { get; private set; }

		public void SetWebViewClient (WebViewClient client) => this.client = client;
		public WebViewClient WebViewClient => client;
		public void SetWebChromeClient (WebChromeClient client) => chromeClient = client;
		public WebChromeClient WebChromeClient => chromeClient;

		public void AddJavascriptInterface (Java.Lang.Object @object, string name) => interfaces [name] = @object;
		public void RemoveJavascriptInterface (string name) => interfaces.Remove (name);

		public void EvaluateJavascript (string script, IValueCallback resultCallback)
		{
			EvaluatedScripts.Add (script);
			// The script is never run. The callback always gets the text null, whatever the script
			// would have returned. Android runs the script and passes its result as JSON.
			if (resultCallback != null)
				Android.Host.Device.Post (() => resultCallback.OnReceiveValue (new Java.Lang.String ("null")));
		}

		public void LoadUrl (string url) => LoadUrl (url, null);

		public void LoadUrl (string url, IDictionary<string, string> additionalHttpHeaders)
		{
			if (url != null && url.StartsWith ("javascript:", StringComparison.OrdinalIgnoreCase)) {
				EvaluateJavascript (url.Substring (11), null);
				return;
			}
			Navigate (url, null, additionalHttpHeaders, true);
		}

		// ---- The page's forms: typing into their fields and pressing their submit buttons ----

		readonly Dictionary<string, string> typed = new Dictionary<string, string> (StringComparer.Ordinal);

		IEnumerable<HtmlAgilityPack.HtmlNode> PageElements (params string [] names)
		{
			var doc = new HtmlAgilityPack.HtmlDocument ();
			doc.LoadHtml (PageSource ?? string.Empty);
			return doc.DocumentNode.Descendants ().Where (n => names.Contains (n.Name));
		}

		static string Attribute (HtmlAgilityPack.HtmlNode node, string name, string fallback) => System.Net.WebUtility.HtmlDecode (node.GetAttributeValue (name, fallback));

		/// <summary>Types into the page's field (input or textarea) with this id or name; false when the page has none.</summary>
		public bool TypeIntoField (string idOrName, string text)
		{
			var name = PageElements ("input", "textarea").Where (e => e.Id == idOrName || Attribute (e, "name", null) == idOrName)
				.Select (e => Attribute (e, "name", null)).FirstOrDefault (n => n != null);
			if (name == null)
				return false;
			typed [name] = text ?? string.Empty;
			return true;
		}

		/// <summary>Presses the page's submit button with this id or text: its form goes to its action (else the page's
		/// address) with its fields as typed (else as given); false when the page has no such button.</summary>
		public bool SubmitForm (string idOrText)
		{
			var button = PageElements ("button", "input").FirstOrDefault (e => Attribute (e, "type", e.Name == "button" ? "submit" : "text") == "submit"
				&& (e.Id == idOrText || string.Equals ((e.Name == "button" ? System.Net.WebUtility.HtmlDecode (e.InnerText) : Attribute (e, "value", "")).Trim (), idOrText, StringComparison.OrdinalIgnoreCase)));
			var form = button?.Ancestors ("form").FirstOrDefault ();
			if (form == null || Url == null)
				return false;
			var fields = new List<KeyValuePair<string, string>> ();
			foreach (var e in form.Descendants ().Where (e => e.Name == "input" || e.Name == "textarea")) {
				var name = Attribute (e, "name", null);
				var type = Attribute (e, "type", "text").ToLowerInvariant ();
				if (name != null && type != "submit" && type != "button" && ((type != "checkbox" && type != "radio") || e.Attributes.Contains ("checked")))
					fields.Add (new KeyValuePair<string, string> (name, typed.TryGetValue (name, out var t) ? t : e.Name == "textarea" ? System.Net.WebUtility.HtmlDecode (e.InnerText) : Attribute (e, "value", "")));
			}
			if (Attribute (button, "name", null) != null)
				fields.Add (new KeyValuePair<string, string> (Attribute (button, "name", null), Attribute (button, "value", "")));
			var action = new Uri (new Uri (Url), Attribute (form, "action", "")).ToString ();
			if (Attribute (form, "method", "get").ToLowerInvariant () == "post")
				Navigate (action, null, null, true, new FormUrlEncodedContent (fields));
			else
				Navigate (action.Split ('?') [0] + "?" + string.Join ("&", fields.Select (f => Uri.EscapeDataString (f.Key) + "=" + Uri.EscapeDataString (f.Value))), null, null, true);
			return true;
		}

		/// <summary>
		/// The mimeType and encoding arguments are not used, and the data is always treated as HTML
		/// text. Android shows the data according to its MIME type and decodes it with the given
		/// encoding.
		/// </summary>
		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			pendingHistoryUrl = historyUrl;
			Navigate (baseUrl ?? "about:blank", data ?? string.Empty, null, true);
		}

		public void Reload ()
		{
			if (historyIndex >= 0)
				Navigate (history [historyIndex], null, null, false);
		}

		public void StopLoading ()
		{
			generation++;
			Progress = 100;
		}

		public bool CanGoBack () => historyIndex > 0;
		public void GoBack ()
		{
			if (!CanGoBack ())
				return;
			historyIndex--;
			Navigate (history [historyIndex], null, null, false);
		}
		/// <summary>
		/// This does nothing, because pages fetched here are never cached.
		/// </summary>
		public void ClearCache (bool includeDiskFiles) { }

		void Navigate (string url, string data, IDictionary<string, string> headers, bool addToHistory, HttpContent form = null)
		{
			var gen = ++generation;
			if (addToHistory) {
				if (historyIndex < history.Count - 1)
					history.RemoveRange (historyIndex + 1, history.Count - historyIndex - 1);
				var entry = pendingHistoryUrl ?? url;
				if (historyIndex < 0 || history [historyIndex] != entry) {
					history.Add (entry);
					historyIndex = history.Count - 1;
				}
				pendingHistoryUrl = null;
			}
			Url = url;
			Progress = 10;
			var userAgent = Settings.UserAgentString;
			Android.Host.Device.Post (() => {
				if (gen != generation)
					return;
				client?.OnPageStarted (this, url, null);
				chromeClient?.OnProgressChanged (this, Progress);
			});
			Android.Host.Device.BeginBackgroundWork ();
			Task.Run (async () => {
				try {
					await Fetch (gen, url, data, headers, userAgent, form);
				} finally {
					Android.Host.Device.EndBackgroundWork ();
				}
			});
		}

		async Task Fetch (int gen, string url, string data, IDictionary<string, string> headers, string userAgent, HttpContent form)
		{
			string html = null, finalUrl = url, description = null;
			var error = ClientError.Unknown;
			try {
				// Only the page's own URL goes through ShouldInterceptRequest. The page's images,
				// scripts, stylesheets and frames are never fetched, so OnLoadResource is never
				// called. Android offers each of those requests and reports each resource.
				var intercepted = data == null && url != null && url != "about:blank" && client != null ? client.ShouldInterceptRequest (this, new WebResourceRequest (url)) : null;
				if (data != null)
					html = data;
				else if (intercepted?.Data != null)
					using (var reader = new StreamReader (intercepted.Data))
						html = reader.ReadToEnd ();
				else if (url == null || url == "about:blank")
					html = string.Empty;
				else if (url.StartsWith ("file://", StringComparison.OrdinalIgnoreCase)) {
					var path = FilePath (url);
					if (File.Exists (path))
						html = File.ReadAllText (path);
					else {
						error = ClientError.FileNotFound;
						description = "net::ERR_FILE_NOT_FOUND";
					}
				} else if (url.StartsWith ("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith ("https://", StringComparison.OrdinalIgnoreCase)) {
					for (var redirects = 0; ; redirects++) {
						if (redirects > 20) {
							error = ClientError.RedirectLoop;
							description = "net::ERR_TOO_MANY_REDIRECTS";
							break;
						}
						// A form is posted once; the address a post is redirected to is fetched.
						var request = new HttpRequestMessage (form == null ? HttpMethod.Get : HttpMethod.Post, finalUrl) { Content = form };
						form = null;
						request.Headers.TryAddWithoutValidation ("User-Agent", userAgent);
						var cookie = CookieManager.Instance.GetCookie (finalUrl);
						if (!string.IsNullOrEmpty (cookie))
							request.Headers.TryAddWithoutValidation ("Cookie", cookie);
						if (headers != null)
							foreach (var h in headers)
								request.Headers.TryAddWithoutValidation (h.Key, h.Value);
						using (var response = await http.SendAsync (request).ConfigureAwait (false)) {
							if (response.Headers.TryGetValues ("Set-Cookie", out var setCookies))
								foreach (var c in setCookies)
									CookieManager.Instance.SetCookie (finalUrl, c);
							var status = (int) response.StatusCode;
							if (status >= 300 && status < 400 && response.Headers.Location != null) {
								var next = new Uri (new Uri (finalUrl), response.Headers.Location).ToString ();
								var overridden = Android.Host.Device.Invoke (() => gen == generation && client != null && client.ShouldOverrideUrlLoading (this, next));
								if (overridden) {
									Android.Host.Device.Post (() => { if (gen == generation) Progress = 100; });
									return;
								}
								finalUrl = next;
								continue;
							}
							html = await response.Content.ReadAsStringAsync ().ConfigureAwait (false);
							break;
						}
					}
				} else {
					error = ClientError.UnsupportedScheme;
					description = "net::ERR_UNKNOWN_URL_SCHEME";
				}
			} catch (HttpRequestException e) {
				error = e.InnerException is System.Net.Sockets.SocketException s && s.SocketErrorCode == System.Net.Sockets.SocketError.HostNotFound
					? ClientError.HostLookup : ClientError.Connect;
				description = e.Message;
			} catch (TaskCanceledException e) {
				error = ClientError.Timeout;
				description = e.Message;
			} catch (IOException e) {
				error = ClientError.Io;
				description = e.Message;
			} catch (UriFormatException e) {
				error = ClientError.BadUrl;
				description = e.Message;
			}
			Android.Host.Device.Post (() => Finish (gen, finalUrl, html, error, description));
		}

		static string FilePath (string url)
		{
			const string assets = "file:///android_asset/";
			if (url.StartsWith (assets, StringComparison.OrdinalIgnoreCase))
				return System.IO.Path.Combine (Android.Host.Device.AssetsDirectory, Uri.UnescapeDataString (url.Substring (assets.Length)));
			return new Uri (url).LocalPath;
		}

		void Finish (int gen, string url, string html, ClientError error, string description)
		{
			if (gen != generation)
				return;
			Url = url;
			if (html == null) {
				Title = url;
				client?.OnReceivedError (this, error, description, url);
				if (gen != generation)
					return;
			} else {
				PageSource = html;
				typed.Clear ();
				var title = Regex.Match (html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				Title = title.Success ? System.Net.WebUtility.HtmlDecode (title.Groups [1].Value.Trim ()) : url;
				chromeClient?.OnReceivedTitle (this, Title);
			}
			Progress = 100;
			chromeClient?.OnProgressChanged (this, 100);
			client?.OnPageFinished (this, url);
			if (html != null && gen == generation && Settings.JavaScriptEnabled)
				foreach (var call in BridgeCalls (html))
					CallBridge (call.Name, call.Method, call.Args);
		}

		// ---- The page's bridge calls ----

		static readonly Regex CommentCall = new Regex (@"^\s*bridge:\s*([A-Za-z_$][\w$]*)\.([A-Za-z_$][\w$]*)\s*\((.*)\)\s*$", RegexOptions.Singleline);

		static IEnumerable<(string Name, string Method, JArray Args)> BridgeCalls (string html)
		{
			var doc = new HtmlAgilityPack.HtmlDocument ();
			doc.LoadHtml (html);
			foreach (var node in doc.DocumentNode.Descendants ()) {
				if (node is HtmlAgilityPack.HtmlCommentNode comment) {
					var text = comment.Comment;
					if (text.StartsWith ("<!--", StringComparison.Ordinal))
						text = text.Substring (4);
					if (text.EndsWith ("-->", StringComparison.Ordinal))
						text = text.Substring (0, text.Length - 3);
					var m = CommentCall.Match (text);
					if (m.Success)
						yield return (m.Groups [1].Value, m.Groups [2].Value, ParseArgs ("[" + m.Groups [3].Value + "]"));
				} else if (node.NodeType == HtmlAgilityPack.HtmlNodeType.Element && node.Attributes ["data-bridge"] != null) {
					var target = System.Net.WebUtility.HtmlDecode (node.Attributes ["data-bridge"].Value).Trim ();
					var dot = target.IndexOf ('.');
					if (dot <= 0)
						continue;
					var args = node.Attributes ["data-args"]?.Value;
					yield return (target.Substring (0, dot), target.Substring (dot + 1), ParseArgs (args == null ? "[]" : System.Net.WebUtility.HtmlDecode (args)));
				}
			}
		}

		static JArray ParseArgs (string json)
		{
			try {
				return JArray.Parse (json);
			} catch (Newtonsoft.Json.JsonException) {
				return new JArray ();
			}
		}

		void CallBridge (string name, string methodName, JArray args)
		{
			if (!interfaces.TryGetValue (name, out var target))
				return;
			// Methods with ExportAttribute are matched as well as those with JavascriptInterface.
			// A name that differs only in letter case can still be matched. Android exposes only
			// methods annotated with JavascriptInterface, and JavaScript matches method names
			// case-sensitively.
			var method = target.GetType ().GetMethods (BindingFlags.Public | BindingFlags.Instance)
				.Where (m => m.GetCustomAttribute<JavascriptInterfaceAttribute> () != null || m.GetCustomAttribute<Java.Interop.ExportAttribute> () != null)
				.Where (m => m.GetParameters ().Length == args.Count)
				.OrderBy (m => (m.GetCustomAttribute<Java.Interop.ExportAttribute> ()?.Name ?? m.Name) == methodName ? 0 : 1)
				.FirstOrDefault (m => string.Equals (m.GetCustomAttribute<Java.Interop.ExportAttribute> ()?.Name ?? m.Name, methodName, StringComparison.Ordinal)
					|| string.Equals (m.Name, methodName, StringComparison.OrdinalIgnoreCase));
			if (method == null)
				return;
			var parameters = method.GetParameters ();
			var values = new object [parameters.Length];
			for (var i = 0; i < parameters.Length; i++)
				values [i] = Convert (args [i], parameters [i].ParameterType);
			EnsureBridgeThread ();
			Android.Host.Device.BeginBackgroundWork ();
			bridgeQueue.Add (() => {
				try {
					method.Invoke (target, values);
				} finally {
					Android.Host.Device.EndBackgroundWork ();
				}
			});
		}

		static object Convert (JToken token, Type type)
		{
			if (token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
				return type.IsValueType ? Activator.CreateInstance (type) : null;
			if (type == typeof (string))
				return token.Type == JTokenType.String ? (string) token : token.ToString (Newtonsoft.Json.Formatting.None);
			if (type == typeof (Java.Lang.String) || type == typeof (Java.Lang.ICharSequence))
				return new Java.Lang.String ((string) Convert (token, typeof (string)));
			if (type == typeof (bool))
				return token.Type == JTokenType.Boolean ? (bool) token : token.Type == JTokenType.String ? (string) token == "true" : (double) token != 0;
			if (type.IsPrimitive) {
				double d = token.Type == JTokenType.String ? double.TryParse ((string) token, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var parsed) ? parsed : 0 : (double) token;
				return System.Convert.ChangeType (type == typeof (int) || type == typeof (long) || type == typeof (short) ? Math.Truncate (d) : d, type, System.Globalization.CultureInfo.InvariantCulture);
			}
			return null;
		}

		static void EnsureBridgeThread ()
		{
			lock (bridgeQueue) {
				if (bridgeThread != null)
					return;
				bridgeThread = new Thread (() => {
					foreach (var call in bridgeQueue.GetConsumingEnumerable ()) {
						try {
							call ();
						} catch (TargetInvocationException e) {
							Console.Error.WriteLine ("JavaBridge: " + e.InnerException);
						}
					}
				}) { IsBackground = true, Name = "JavaBridge" };
				bridgeThread.Start ();
			}
		}
	}

	/// <summary>Keeps cookies per URL (domain and path rules of System.Net's cookie container).</summary>
	[Register ("android/webkit/CookieManager", DoNotGenerateAcw = true)]
	public class CookieManager : Java.Lang.Object
	{
		static readonly CookieManager instance = new CookieManager ();
		System.Net.CookieContainer cookies = new System.Net.CookieContainer ();

		protected CookieManager () { }
		protected CookieManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static CookieManager Instance => instance;
		public void SetCookie (string url, string value)
		{
			if (string.IsNullOrEmpty (url) || !Uri.TryCreate (url, UriKind.Absolute, out var uri))
				return;
			lock (this) {
				try {
					cookies.SetCookies (uri, value);
				} catch (System.Net.CookieException) {
				}
			}
		}

		public string GetCookie (string url)
		{
			if (string.IsNullOrEmpty (url) || !Uri.TryCreate (url, UriKind.Absolute, out var uri))
				return null;
			lock (this) {
				var header = cookies.GetCookieHeader (uri);
				return header.Length == 0 ? null : header;
			}
		}

		/// <summary>
		/// This does nothing, because cookies are kept only in memory for the life of the process.
		/// Android's flush writes cookies to persistent storage.
		/// </summary>
		public void Flush () { }
	}

	[Register ("android/webkit/CookieSyncManager", DoNotGenerateAcw = true)]
	public sealed class CookieSyncManager : Java.Lang.Object
	{
		static CookieSyncManager instance;
		CookieSyncManager () { }
		public static CookieSyncManager Instance => instance ?? (instance = new CookieSyncManager ());
		public void Sync () => CookieManager.Instance.Flush ();
	}

	[Register ("android/webkit/MimeTypeMap", DoNotGenerateAcw = true)]
	public class MimeTypeMap : Java.Lang.Object
	{
		static readonly Dictionary<string, string> types = new Dictionary<string, string> (StringComparer.Ordinal) {
			{ "html", "text/html" }, { "htm", "text/html" }, { "txt", "text/plain" }, { "css", "text/css" }, { "js", "application/javascript" },
			{ "json", "application/json" }, { "xml", "text/xml" }, { "pdf", "application/pdf" }, { "zip", "application/zip" },
			{ "png", "image/png" }, { "jpg", "image/jpeg" }, { "jpeg", "image/jpeg" }, { "gif", "image/gif" }, { "bmp", "image/bmp" },
			{ "webp", "image/webp" }, { "svg", "image/svg+xml" }, { "mp3", "audio/mpeg" }, { "mp4", "video/mp4" }, { "3gp", "video/3gpp" },
			{ "doc", "application/msword" }, { "docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
			{ "xls", "application/vnd.ms-excel" }, { "xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
			{ "ppt", "application/vnd.ms-powerpoint" }, { "pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation" },
			{ "csv", "text/comma-separated-values" }, { "rtf", "application/rtf" }, { "apk", "application/vnd.android.package-archive" },
			{ "ics", "text/calendar" }, { "vcf", "text/x-vcard" },
		};
		static readonly MimeTypeMap singleton = new MimeTypeMap ();

		MimeTypeMap () { }
		protected MimeTypeMap (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static MimeTypeMap Singleton => singleton;
		/// <summary>
		/// Only the extensions in the table above are known, so any other extension gives null.
		/// Android's map recognises many more extensions.
		/// </summary>
		public string GetMimeTypeFromExtension (string extension) => extension != null && types.TryGetValue (extension, out var t) ? t : null;
	}
}
