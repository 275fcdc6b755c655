// Stand-in for Mono.Android's Android.Net.Uri and ConnectivityManager: a parsed URI reference, and the
// network state (the device is online over Wi-Fi).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Net
{
	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		readonly string text;
		public static readonly Uri Empty = new Uri (string.Empty);

		Uri (string text)
		{
			this.text = text;
			var colon = text.IndexOf (':');
			var firstSlash = text.IndexOfAny (new [] { '/', '?', '#' });
			if (colon > 0 && (firstSlash < 0 || colon < firstSlash)) {
				Scheme = text.Substring (0, colon);
				SchemeSpecificPart = Decode (StripFragment (text.Substring (colon + 1)));
			} else
				SchemeSpecificPart = Decode (StripFragment (text));
			var rest = Scheme == null ? text : text.Substring (Scheme.Length + 1);
			var hash = rest.IndexOf ('#');
			if (hash >= 0) {
				EncodedFragment = rest.Substring (hash + 1);
				rest = rest.Substring (0, hash);
			}
			IsHierarchical = Scheme == null || rest.StartsWith ("/", StringComparison.Ordinal);
			if (!IsHierarchical)
				return;
			var q = rest.IndexOf ('?');
			if (q >= 0) {
				EncodedQuery = rest.Substring (q + 1);
				rest = rest.Substring (0, q);
			}
			if (rest.StartsWith ("//", StringComparison.Ordinal)) {
				var end = rest.IndexOf ('/', 2);
				EncodedAuthority = end < 0 ? rest.Substring (2) : rest.Substring (2, end - 2);
				rest = end < 0 ? string.Empty : rest.Substring (end);
			}
			EncodedPath = rest;
		}

		static string StripFragment (string s) => s.IndexOf ('#') is int i && i >= 0 ? s.Substring (0, i) : s;

		public static Uri Parse (string uriString) => uriString == null ? throw new Java.Lang.NullPointerException ("uriString") : new Uri (uriString);
		public static Uri FromFile (Java.IO.File file) => new Uri ("file://" + Encode (file.AbsolutePath, "/"));
		public static Uri FromParts (string scheme, string ssp, string fragment)
			=> new Uri (scheme + ":" + Encode (ssp, "@:/") + (fragment == null ? "" : "#" + Encode (fragment)));
		/// <summary>
		/// Unlike Android, which appends the segment as already encoded, this encodes it, so "a/b"
		/// becomes "a%2Fb"; it also appends after any query or fragment in the text instead of to
		/// the path.
		/// </summary>
		public static Uri WithAppendedPath (Uri baseUri, string pathSegment)
			=> Parse (baseUri.ToString ().TrimEnd ('/') + "/" + Encode (pathSegment));

		public static string Encode (string s) => Encode (s, null);
		public static string Encode (string s, string allow)
		{
			if (s == null)
				return null;
			var sb = new System.Text.StringBuilder ();
			foreach (var b in System.Text.Encoding.UTF8.GetBytes (s)) {
				var c = (char) b;
				if (b < 128 && (char.IsLetterOrDigit (c) || "_-!.~'()*".IndexOf (c) >= 0 || (allow != null && allow.IndexOf (c) >= 0)))
					sb.Append (c);
				else
					sb.Append ('%').Append (b.ToString ("X2"));
			}
			return sb.ToString ();
		}
		public static string Decode (string s) => s == null ? null : System.Uri.UnescapeDataString (s);

		public string Scheme { get; }
		public string SchemeSpecificPart { get; }
		public string EncodedSchemeSpecificPart => Encode (SchemeSpecificPart, "@:/?=&");
		public bool IsHierarchical { get; }
		public bool IsOpaque => !IsHierarchical;
		public bool IsAbsolute => Scheme != null;
		public bool IsRelative => Scheme == null;
		public string EncodedAuthority { get; }
		public string Authority => Decode (EncodedAuthority);
		public string Host {
			get {
				var a = Authority;
				if (a == null)
					return null;
				var at = a.LastIndexOf ('@');
				if (at >= 0)
					a = a.Substring (at + 1);
				var colon = a.LastIndexOf (':');
				return colon >= 0 ? a.Substring (0, colon) : a;
			}
		}
		public int Port {
			get {
				var a = Authority;
				var colon = a?.LastIndexOf (':') ?? -1;
				return colon >= 0 && int.TryParse (a.Substring (colon + 1), out var p) ? p : -1;
			}
		}
		public string UserInfo => Authority?.IndexOf ('@') is int at && at >= 0 ? Authority.Substring (0, at) : null;
		public string EncodedPath { get; }
		public string Path => Decode (EncodedPath);
		public string EncodedQuery { get; }
		public string Query => Decode (EncodedQuery);
		public string EncodedFragment { get; }
		public string Fragment => Decode (EncodedFragment);

		public IList<string> PathSegments => (EncodedPath ?? "").Split (new [] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select (Decode).ToList ();
		public string LastPathSegment => PathSegments.LastOrDefault ();

		IEnumerable<(string Name, string Value)> QueryPairs ()
		{
			if (EncodedQuery == null)
				yield break;
			foreach (var part in EncodedQuery.Split ('&')) {
				var eq = part.IndexOf ('=');
				var name = eq < 0 ? part : part.Substring (0, eq);
				var value = eq < 0 ? "" : part.Substring (eq + 1);
				yield return (Decode (name), Decode (value.Replace ('+', ' ')));
			}
		}

		public string GetQueryParameter (string key)
		{
			if (!IsHierarchical)
				throw new Java.Lang.UnsupportedOperationException ("This isn't a hierarchical URI.");
			foreach (var p in QueryPairs ())
				if (p.Name == key)
					return p.Value;
			return null;
		}
		/// <summary>
		/// For an opaque URI this gives an empty list, and QueryParameterNames an empty collection,
		/// where Android throws UnsupportedOperationException as GetQueryParameter does.
		/// </summary>
		public IList<string> GetQueryParameters (string key) => QueryPairs ().Where (p => p.Name == key).Select (p => p.Value).ToList ();
		public ICollection<string> QueryParameterNames => QueryPairs ().Select (p => p.Name).Distinct ().ToList ();
		public bool GetBooleanQueryParameter (string key, bool defaultValue)
		{
			var v = GetQueryParameter (key);
			// The comparison is case-sensitive here, so "FALSE" gives true, while Android
			// lowercases the value first and gives false.
			return v == null ? defaultValue : !(v == "false" || v == "0");
		}

		public Builder BuildUpon () => new Builder (this);

		public int DescribeContents () => 0;
		public void WriteToParcel (Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) => dest.WriteString (text);

		[Java.Interop.ExportField ("CREATOR")]
		public static Android.OS.IParcelableCreator Creator () => new UriCreator ();

		sealed class UriCreator : Java.Lang.Object, Android.OS.IParcelableCreator
		{
			public Java.Lang.Object CreateFromParcel (Android.OS.Parcel source) => Parse (source.ReadString ());
			public Java.Lang.Object [] NewArray (int size) => new Uri [size];
		}

		public override string ToString () => text;
		public override bool Equals (object obj) => obj is Uri u && u.text == text;
		public override int GetHashCode () => text.GetHashCode ();

		[Register ("android/net/Uri$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : Java.Lang.Object
		{
			string scheme, authority, path, query, fragment, opaque;
			public Builder () { }
			internal Builder (Uri u)
			{
				scheme = u.Scheme;
				if (u.IsHierarchical) {
					authority = u.EncodedAuthority;
					path = u.EncodedPath;
					query = u.EncodedQuery;
				} else
					opaque = u.EncodedSchemeSpecificPart;
				fragment = u.EncodedFragment;
			}
			public Builder Scheme (string s) { scheme = s; return this; }
			public Builder Authority (string a) { authority = Encode (a, "@:"); return this; }
			public Builder EncodedAuthority (string a) { authority = a; return this; }
			public Builder Path (string p) { path = Encode (p, "/"); return this; }
			public Builder EncodedPath (string p) { path = p; return this; }
			public Builder AppendPath (string segment) { path = (path ?? "").TrimEnd ('/') + "/" + Encode (segment); return this; }
			public Builder AppendEncodedPath (string segment) { path = (path ?? "").TrimEnd ('/') + "/" + segment; return this; }
			public Builder Query (string q) { query = Encode (q, "=&"); return this; }
			public Builder EncodedQuery (string q) { query = q; return this; }
			public Builder AppendQueryParameter (string key, string value)
			{
				var pair = Encode (key) + "=" + Encode (value);
				query = string.IsNullOrEmpty (query) ? pair : query + "&" + pair;
				return this;
			}
			public Builder ClearQuery () { query = null; return this; }
			public Builder Fragment (string f) { fragment = Encode (f); return this; }
			/// <summary>
			/// Unlike Android, the hierarchical setters here do not clear an opaque part, so once
			/// one is set Build ignores authority, path and query; Build also accepts an opaque
			/// part with no scheme, which Android refuses.
			/// </summary>
			public Builder OpaquePart (string o) { opaque = Encode (o, "@:/"); return this; }
			public Uri Build ()
			{
				var sb = new System.Text.StringBuilder ();
				if (scheme != null)
					sb.Append (scheme).Append (':');
				if (opaque != null)
					sb.Append (opaque);
				else {
					if (authority != null)
						sb.Append ("//").Append (authority);
					if (!string.IsNullOrEmpty (path))
						sb.Append (path.StartsWith ("/", StringComparison.Ordinal) || authority == null ? path : "/" + path);
					if (query != null)
						sb.Append ('?').Append (query);
				}
				if (fragment != null)
					sb.Append ('#').Append (fragment);
				return new Uri (sb.ToString ());
			}
			public override string ToString () => Build ().ToString ();
		}
	}

	public enum ConnectivityType { Mobile = 0, Wifi = 1, Ethernet = 9 }

	[Register ("android/net/NetworkInfo", DoNotGenerateAcw = true)]
	public class NetworkInfo : Java.Lang.Object
	{
		internal NetworkInfo () { }
		public bool IsConnected => ConnectivityManager.Instance.Online;
		public bool IsConnectedOrConnecting => IsConnected;
		public bool IsAvailable => true;
		/// <summary>
		/// Type, name and availability are fixed: the only network is Wi-Fi and it is reported
		/// available even while Online is false; only the connected flags follow Online.
		/// </summary>
		public ConnectivityType Type => ConnectivityType.Wifi;
		public string TypeName => "WIFI";
	}

	[Register ("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
	public class ConnectivityManager : Java.Lang.Object
	{
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";
		public const string ExtraNoConnectivity = "noConnectivity";

		internal static readonly ConnectivityManager Instance = new ConnectivityManager ();
		readonly NetworkInfo network = new NetworkInfo ();

		ConnectivityManager () { }
		protected ConnectivityManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>Whether the device has a network.</summary>
		internal bool Online { get; set; } = true;

		public NetworkInfo ActiveNetworkInfo => Online ? network : null;
		public NetworkInfo GetNetworkInfo (ConnectivityType type) => type == ConnectivityType.Wifi ? network : null;
		public NetworkInfo [] GetAllNetworkInfo () => new [] { network };
	}
}
