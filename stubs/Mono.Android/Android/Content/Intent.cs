// Stand-in for Mono.Android's Android.Content.Intent, ComponentName, ActivityFlags and IntentFilter: what an
// app asks the system to start or to deliver, and what a component says it accepts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		None = 0,
		GrantReadUriPermission = 1,
		GrantWriteUriPermission = 2,
		FromBackground = 4,
		DebugLogResolution = 8,
		ExcludeStoppedPackages = 16,
		IncludeStoppedPackages = 32,
		ReceiverRegisteredOnly = 1073741824,
		ReceiverReplacePending = 536870912,
		ReceiverForeground = 268435456,
		NoHistory = 1073741824,
		SingleTop = 536870912,
		NewTask = 268435456,
		MultipleTask = 134217728,
		ClearTop = 67108864,
		ForwardResult = 33554432,
		PreviousIsTop = 16777216,
		ExcludeFromRecents = 8388608,
		BroughtToFront = 4194304,
		ResetTaskIfNeeded = 2097152,
		LaunchedFromHistory = 1048576,
		ClearWhenTaskReset = 524288,
		NewDocument = 524288,
		NoUserAction = 262144,
		ReorderToFront = 131072,
		NoAnimation = 65536,
		ClearTask = 32768,
		TaskOnHome = 16384,
		RetainInRecents = 8192,
	}

	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public ComponentName (Context pkg, string cls) : this (pkg?.PackageName, cls) { }
		public ComponentName (Context pkg, System.Type cls) : this (pkg?.PackageName, Android.Host.Device.JavaName (cls)) { Type = cls; }
		public ComponentName (Context pkg, Java.Lang.Class cls) : this (pkg?.PackageName, cls.Name) { }

		public string PackageName { get; }
		public string ClassName { get; }
		public string ShortClassName => PackageName != null && ClassName.StartsWith (PackageName + ".", StringComparison.Ordinal) ? ClassName.Substring (PackageName.Length) : ClassName;
		public string FlattenToString () => PackageName + "/" + ClassName;
		public string FlattenToShortString () => PackageName + "/" + ShortClassName;
		public static ComponentName UnflattenFromString (string str)
		{
			var i = str?.IndexOf ('/') ?? -1;
			if (i < 0)
				return null;
			var cls = str.Substring (i + 1);
			var pkg = str.Substring (0, i);
			return new ComponentName (pkg, cls.StartsWith (".", StringComparison.Ordinal) ? pkg + cls : cls);
		}

		/// <summary>The managed class, when the name was made from one.</summary>
		internal System.Type Type { get; }

		public override bool Equals (object obj) => obj is ComponentName c && c.PackageName == PackageName && c.ClassName == ClassName;
		public override int GetHashCode () => (ClassName ?? "").GetHashCode ();
		public override string ToString () => "ComponentInfo{" + FlattenToString () + "}";
	}

	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionEdit = "android.intent.action.EDIT";
		public const string ActionPick = "android.intent.action.PICK";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionCall = "android.intent.action.CALL";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
		public const string ActionInsert = "android.intent.action.INSERT";
		public const string ActionDelete = "android.intent.action.DELETE";
		public const string ActionWebSearch = "android.intent.action.WEB_SEARCH";
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string ActionLocaleChanged = "android.intent.action.LOCALE_CHANGED";
		public const string ActionTimeChanged = "android.intent.action.TIME_SET";
		public const string ActionTimeTick = "android.intent.action.TIME_TICK";
		public const string ActionTimezoneChanged = "android.intent.action.TIMEZONE_CHANGED";
		public const string ActionDateChanged = "android.intent.action.DATE_CHANGED";
		public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
		public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string CategoryHome = "android.intent.category.HOME";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraPhoneNumber = "android.intent.extra.PHONE_NUMBER";
		public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";
		public const string ExtraLocalOnly = "android.intent.extra.LOCAL_ONLY";
		public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";

		List<string> categories;
		Bundle extras;

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, Type type) { Component = new ComponentName (packageContext, type); }
		public Intent (Context packageContext, Java.Lang.Class cls) { Component = new ComponentName (packageContext, cls); }
		public Intent (string action, Android.Net.Uri uri, Context packageContext, Type type) : this (action, uri) { Component = new ComponentName (packageContext, type); }
		public Intent (Intent o)
		{
			Action = o.Action;
			Data = o.Data;
			Type = o.Type;
			Package = o.Package;
			Component = o.Component;
			Flags = o.Flags;
			if (o.categories != null)
				categories = o.categories.ToList ();
			if (o.extras != null)
				extras = new Bundle (o.extras);
		}
		protected Intent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString ();
		public string Scheme => Data?.Scheme;
		public string Type { get; private set; }
		public string Package { get; private set; }
		public ComponentName Component { get; set; }
		public ActivityFlags Flags { get; set; }
		public ICollection<string> Categories => categories;
		public Bundle Extras => extras == null ? null : new Bundle (extras);

		public Intent SetAction (string action) { Action = action; return this; }
		public Intent SetData (Android.Net.Uri data) { Data = data; Type = null; return this; }
		public Intent SetType (string type) { Type = type; Data = null; return this; }
		public Intent SetDataAndType (Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent SetPackage (string packageName) { Package = packageName; return this; }
		public Intent SetComponent (ComponentName component) { Component = component; return this; }
		public Intent SetClass (Context packageContext, Type type) { Component = new ComponentName (packageContext, type); return this; }
		public Intent SetClassName (Context packageContext, string className) { Component = new ComponentName (packageContext, className); return this; }
		public Intent SetClassName (string packageName, string className) { Component = new ComponentName (packageName, className); return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent AddCategory (string category)
		{
			categories = categories ?? new List<string> ();
			if (!categories.Contains (category))
				categories.Add (category);
			return this;
		}
		public void RemoveCategory (string category) => categories?.Remove (category);
		public bool HasCategory (string category) => categories?.Contains (category) == true;

		Bundle E => extras ?? (extras = new Bundle ());

		public bool HasExtra (string name) => extras?.ContainsKey (name) == true;
		public void RemoveExtra (string name) => extras?.Remove (name);
		public Intent PutExtras (Bundle extras) { if (extras != null) E.PutAll (extras); return this; }
		public Intent PutExtras (Intent src) { if (src?.extras != null) E.PutAll (src.extras); return this; }
		public Intent ReplaceExtras (Bundle extras) { this.extras = extras == null ? null : new Bundle (extras); return this; }

		public Intent PutExtra (string name, string value) { E.PutString (name, value); return this; }
		public Intent PutExtra (string name, int value) { E.PutInt (name, value); return this; }
		public Intent PutExtra (string name, long value) { E.PutLong (name, value); return this; }
		public Intent PutExtra (string name, bool value) { E.PutBoolean (name, value); return this; }
		public Intent PutExtra (string name, double value) { E.PutDouble (name, value); return this; }
		public Intent PutExtra (string name, float value) { E.PutFloat (name, value); return this; }
		public Intent PutExtra (string name, Bundle value) { E.PutBundle (name, value); return this; }
		public Intent PutExtra (string name, IParcelable value) { E.PutParcelable (name, value); return this; }
		public Intent PutExtra (string name, IParcelable [] value) { E.PutParcelableArray (name, value); return this; }
		public Intent PutExtra (string name, string [] value) { E.PutStringArray (name, value); return this; }
		public Intent PutExtra (string name, int [] value) { E.PutIntArray (name, value); return this; }
		public Intent PutExtra (string name, Java.Lang.ICharSequence value) { E.PutCharSequence (name, value); return this; }
		public Intent PutParcelableArrayListExtra (string name, IList<IParcelable> value) { E.PutParcelableArrayList (name, value); return this; }
		public Intent PutStringArrayListExtra (string name, IList<string> value) { E.PutStringArrayList (name, value); return this; }

		public string GetStringExtra (string name) => extras?.GetString (name);
		public int GetIntExtra (string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt (name, defaultValue);
		public long GetLongExtra (string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong (name, defaultValue);
		public bool GetBooleanExtra (string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean (name, defaultValue);
		public double GetDoubleExtra (string name, double defaultValue) => extras == null ? defaultValue : extras.GetDouble (name, defaultValue);
		public float GetFloatExtra (string name, float defaultValue) => extras == null ? defaultValue : extras.GetFloat (name, defaultValue);
		public Bundle GetBundleExtra (string name) => extras?.GetBundle (name);
		public IParcelable GetParcelableExtra (string name) => extras?.GetParcelable (name);
		public IParcelable [] GetParcelableArrayExtra (string name) => extras?.GetParcelableArray (name);
		public IList<IParcelable> GetParcelableArrayListExtra (string name) => extras?.GetParcelableArrayList (name);
		public string [] GetStringArrayExtra (string name) => extras?.GetStringArray (name);
		public int [] GetIntArrayExtra (string name) => extras?.GetIntArray (name);
		public IList<string> GetStringArrayListExtra (string name) => extras?.GetStringArrayList (name);
		public Java.Lang.ICharSequence GetCharSequenceExtraFormatted (string name) => extras?.GetCharSequenceFormatted (name);
		public string GetCharSequenceExtra (string name) => extras?.GetCharSequence (name);

		/// <summary>The activity that would handle this intent, or null (the app's own by its filters; a few
		/// kinds of intent are handled by the device's own apps).</summary>
		public ComponentName ResolveActivity (PM.PackageManager pm) => Android.Host.Device.ResolveActivityName (this);

		public static Intent CreateChooser (Intent target, string title) => CreateChooser (target, title == null ? null : new Java.Lang.String (title));
		public static Intent CreateChooser (Intent target, Java.Lang.ICharSequence title)
		{
			var chooser = new Intent (ActionChooser);
			chooser.PutExtra (ExtraIntent, target);
			if (title != null)
				chooser.PutExtra (ExtraTitle, title);
			return chooser;
		}

		/// <summary>Whether the two intents are the same for resolving (action, data, type, package, component, categories).</summary>
		public bool FilterEquals (Intent other)
			=> other != null && Action == other.Action && Equals (Data?.ToString (), other.Data?.ToString ()) && Type == other.Type && Package == other.Package
				&& Equals (Component, other.Component) && (categories ?? new List<string> ()).OrderBy (c => c).SequenceEqual ((other.categories ?? new List<string> ()).OrderBy (c => c));

		public int DescribeContents () => 0;
		/// <summary>
		/// The body writes nothing in this stub; Android writes the intent's action, data, type,
		/// flags, component, categories and extras into the parcel.
		/// </summary>
		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }

		/// <summary>The intent a component receives: a copy whose extras went through a parcel.</summary>
		internal Intent CopyForDelivery ()
		{
			var copy = new Intent (this);
			copy.extras = extras?.Copy ();
			return copy;
		}

		public override string ToString ()
		{
			var parts = new List<string> ();
			if (Action != null) parts.Add ("act=" + Action);
			if (categories != null) parts.Add ("cat=[" + string.Join (",", categories) + "]");
			if (Data != null) parts.Add ("dat=" + Data);
			if (Type != null) parts.Add ("typ=" + Type);
			if (Flags != 0) parts.Add ("flg=0x" + ((int) Flags).ToString ("x"));
			if (Package != null) parts.Add ("pkg=" + Package);
			if (Component != null) parts.Add ("cmp=" + Component.FlattenToShortString ());
			if (extras != null) parts.Add ("(has extras)");
			return "Intent { " + string.Join (" ", parts) + " }";
		}
	}

	[Register ("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
	public class ActivityNotFoundException : Android.Util.AndroidRuntimeException
	{
		public ActivityNotFoundException () { }
		public ActivityNotFoundException (string message) : base (message) { }
	}

	[Register ("android/content/IntentFilter", DoNotGenerateAcw = true)]
	public class IntentFilter : Java.Lang.Object
	{
		public const int SystemHighPriority = 1000;
		public const int SystemLowPriority = -1000;

		readonly List<string> actions = new List<string> ();
		readonly List<string> categories = new List<string> ();
		readonly List<string> schemes = new List<string> ();
		readonly List<string> hosts = new List<string> ();
		readonly List<string> types = new List<string> ();
		readonly List<(string Path, int Kind)> paths = new List<(string, int)> ();

		public IntentFilter () { }
		public IntentFilter (string action) { AddAction (action); }
		public IntentFilter (string action, string dataType) { AddAction (action); AddDataType (dataType); }
		public IntentFilter (IntentFilter o)
		{
			actions.AddRange (o.actions);
			categories.AddRange (o.categories);
			schemes.AddRange (o.schemes);
			hosts.AddRange (o.hosts);
			types.AddRange (o.types);
			paths.AddRange (o.paths);
			Priority = o.Priority;
		}
		protected IntentFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int Priority { get; set; }

		public void AddAction (string action) { if (action != null && !actions.Contains (action)) actions.Add (action); }
		public void AddCategory (string category) { if (category != null && !categories.Contains (category)) categories.Add (category); }
		public void AddDataScheme (string scheme) { if (scheme != null) schemes.Add (scheme); }
		/// <summary>
		/// The port is dropped in this stub, so MatchData never compares ports and a filter accepts
		/// any port; Android keeps the port and compares it with the URI's port.
		/// </summary>
		public void AddDataAuthority (string host, string port) { if (host != null) hosts.Add (host); }
		public void AddDataPath (string path, int type) { if (path != null) paths.Add ((path, type)); }
		public void AddDataType (string type) { if (type != null) types.Add (type); }
		public int CountActions () => actions.Count;
		public string GetAction (int index) => actions [index];
		public bool HasAction (string action) => actions.Contains (action);
		public bool HasCategory (string category) => categories.Contains (category);
		public int CountCategories () => categories.Count;

		/// <summary>Whether an intent passes this filter (action, categories, then data: scheme, host, path, type).</summary>
		internal bool Matches (Intent intent)
		{
			if (intent.Action == null ? actions.Count == 0 : !actions.Contains (intent.Action))
				return false;
			if (intent.Categories != null && intent.Categories.Any (c => !categories.Contains (c)))
				return false;
			return MatchData (intent.Data, intent.Type);
		}

		internal bool MatchData (Android.Net.Uri data, string type)
		{
			if (schemes.Count == 0 && types.Count == 0)
				return data == null && type == null;
			if (schemes.Count > 0) {
				// Schemes compare ignoring case here; Android's scheme matching is case-sensitive,
				// so "HTTP" would not pass a filter for "http" there.
				if (data == null || !schemes.Any (s => string.Equals (s, data.Scheme, StringComparison.OrdinalIgnoreCase)))
					return false;
				if (hosts.Count > 0 && !hosts.Any (h => HostMatches (h, data.Host)))
					return false;
				if (paths.Count > 0 && !paths.Any (p => PathMatches (p.Path, p.Kind, data.Path)))
					return false;
			} else if (data != null && data.Scheme != "content" && data.Scheme != "file")
				return false;
			if (types.Count > 0)
				return type != null && types.Any (t => TypeMatches (t, type));
			return type == null;
		}

		static bool HostMatches (string pattern, string host)
		{
			if (host == null)
				return false;
			// Hosts, with or without a leading '*', compare ignoring case in this stub; Android's
			// host matching is case-sensitive.
			if (pattern.StartsWith ("*", StringComparison.Ordinal))
				return host.EndsWith (pattern.Substring (1), StringComparison.OrdinalIgnoreCase);
			return string.Equals (pattern, host, StringComparison.OrdinalIgnoreCase);
		}

		internal const int PatternLiteral = 0, PatternPrefix = 1, PatternSimpleGlob = 2;

		internal static bool PathMatches (string pattern, int kind, string path)
		{
			path = path ?? "";
			switch (kind) {
			case PatternPrefix: return path.StartsWith (pattern, StringComparison.Ordinal);
			case PatternSimpleGlob: return GlobMatches (pattern, path);
			// Any other kind, such as Android's advanced-glob or suffix patterns, falls through to
			// an exact comparison here.
			default: return pattern == path;
			}
		}

		// Android's simple glob: '.' is any character, 'x*' zero or more of x, '.*' anything; '\' escapes.
		static bool GlobMatches (string glob, string path)
		{
			var rx = new System.Text.StringBuilder ("^");
			for (int i = 0; i < glob.Length; i++) {
				var c = glob [i];
				if (c == '\\' && i + 1 < glob.Length)
					rx.Append (Regex.Escape (glob [++i].ToString ()));
				else if (c == '.')
					rx.Append ('.');
				else if (c == '*')
					rx.Append ('*');
				else
					rx.Append (Regex.Escape (c.ToString ()));
			}
			return Regex.IsMatch (path, rx.Append ('$').ToString (), RegexOptions.Singleline);
		}

		static bool TypeMatches (string pattern, string type)
		{
			if (pattern == "*/*" || pattern == type)
				return true;
			var slash = pattern.IndexOf ('/');
			return slash > 0 && pattern.Substring (slash) == "/*" && type.StartsWith (pattern.Substring (0, slash + 1), StringComparison.OrdinalIgnoreCase);
		}
	}
}
