// Stand-in for Mono.Android's Android.Content BroadcastReceiver, shared preferences (kept in
// DataDirectory/shared_prefs/<name>.json), ContentValues, ContentResolver, ContentProvider and the loaders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Newtonsoft.Json.Linq;

namespace Android.Content
{
	[Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		bool ordered;
		Result resultCode;
		string resultData;
		Bundle resultExtras;

		protected BroadcastReceiver () { }
		protected BroadcastReceiver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract void OnReceive (Context context, Intent intent);

		internal void BeginReceive (bool ordered, Result code, string data, Bundle extras)
		{
			this.ordered = ordered;
			resultCode = code;
			resultData = data;
			resultExtras = extras;
			AbortBroadcastFlag = false;
		}

		internal (Result, string, Bundle) Result => (resultCode, resultData, resultExtras);
		internal bool AbortBroadcastFlag { get; private set; }

		public bool IsOrderedBroadcast => ordered;
		public bool AbortBroadcast => AbortBroadcastFlag;

		/// <summary>Stops an ordered broadcast from reaching the receivers after this one.</summary>
		public void InvokeAbortBroadcast ()
		{
			if (ordered)
				AbortBroadcastFlag = true;
		}

		public void ClearAbortBroadcast () => AbortBroadcastFlag = false;

		public Result ResultCode { get => resultCode; set => resultCode = value; }
		public string ResultData { get => resultData; set => resultData = value; }
		public Bundle GetResultExtras (bool makeMap) => resultExtras ?? (makeMap ? resultExtras = new Bundle () : null);
		public void SetResultExtras (Bundle extras) => resultExtras = extras;
		public void SetResult (Result code, string data, Bundle extras)
		{
			resultCode = code;
			resultData = data;
			resultExtras = extras;
		}
	}

	public interface ISharedPreferences : IJavaObject
	{
		IDictionary<string, object> All { get; }
		bool Contains (string key);
		ISharedPreferencesEditor Edit ();
		bool GetBoolean (string key, bool defValue);
		float GetFloat (string key, float defValue);
		int GetInt (string key, int defValue);
		long GetLong (string key, long defValue);
		string GetString (string key, string defValue);
		ICollection<string> GetStringSet (string key, ICollection<string> defValues);
		void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);
		void UnregisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		void Apply ();
		ISharedPreferencesEditor Clear ();
		bool Commit ();
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutFloat (string key, float value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutLong (string key, long value);
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values);
		ISharedPreferencesEditor Remove (string key);
	}

	public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
	{
		void OnSharedPreferenceChanged (ISharedPreferences sharedPreferences, string key);
	}

	/// <summary>One preferences file, shared by every caller of the same name (as Android caches it).</summary>
	sealed class SharedPreferencesImpl : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferencesImpl> open = new Dictionary<string, SharedPreferencesImpl> ();

		readonly string path;
		readonly Dictionary<string, object> map = new Dictionary<string, object> ();
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener> ();

		SharedPreferencesImpl (string path)
		{
			this.path = path;
			if (!File.Exists (path))
				return;
			foreach (var p in JObject.Parse (File.ReadAllText (path)).Properties ()) {
				var v = (JObject) p.Value;
				var value = v ["value"];
				switch ((string) v ["type"]) {
				case "string": map [p.Name] = (string) value; break;
				case "int": map [p.Name] = (int) value; break;
				case "long": map [p.Name] = (long) value; break;
				case "float": map [p.Name] = (float) value; break;
				case "boolean": map [p.Name] = (bool) value; break;
				case "set": map [p.Name] = value.Select (x => (string) x).ToList (); break;
				}
			}
		}

		internal static ISharedPreferences Get (string name)
		{
			var path = Path.Combine (Device.DataDirectory, "shared_prefs", (name ?? "null") + ".json");
			lock (open) {
				if (!open.TryGetValue (path, out var p))
					open [path] = p = new SharedPreferencesImpl (path);
				return p;
			}
		}

		internal static void Forget ()
		{
			lock (open)
				open.Clear ();
		}

		T Read<T> (string key, T defValue)
		{
			lock (map) {
				if (key == null || !map.TryGetValue (key, out var v))
					return defValue;
				if (v is T t)
					return t;
				throw new Java.Lang.ClassCastException (v.GetType ().Name + " cannot be cast to " + typeof (T).Name);
			}
		}

		public IDictionary<string, object> All {
			get {
				lock (map)
					return new Dictionary<string, object> (map);
			}
		}
		public bool Contains (string key) { lock (map) return map.ContainsKey (key); }
		public bool GetBoolean (string key, bool defValue) => Read (key, defValue);
		public float GetFloat (string key, float defValue) => Read (key, defValue);
		public int GetInt (string key, int defValue) => Read (key, defValue);
		public long GetLong (string key, long defValue) => Read (key, defValue);
		public string GetString (string key, string defValue) => Read (key, defValue);
		public ICollection<string> GetStringSet (string key, ICollection<string> defValues) => Read<List<string>> (key, null)?.ToList () ?? defValues;
		public void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener) { lock (listeners) listeners.Add (listener); }
		public void UnregisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener) { lock (listeners) listeners.Remove (listener); }
		public ISharedPreferencesEditor Edit () => new Editor (this);

		/// <summary>Applies an editor's changes (clear first, then puts and removes in order) and writes the file.</summary>
		void Commit (bool clear, List<(string Key, object Value, bool Remove)> changes)
		{
			var changed = new List<string> ();
			lock (map) {
				if (clear) {
					// Each cleared key is reported to listeners by name in this stub. Android does
					// not report the keys removed by Clear one by one.
					changed.AddRange (map.Keys);
					map.Clear ();
				}
				foreach (var c in changes) {
					if (c.Remove || c.Value == null)
						map.Remove (c.Key);
					else
						map [c.Key] = c.Value;
					// Each put and remove reports its key here even when nothing changed. Android
					// skips keys whose new value equals the stored one, and removed keys that were
					// not present.
					changed.Add (c.Key);
				}
				var json = new JObject ();
				foreach (var kv in map)
					json [kv.Key] = new JObject {
						["type"] = kv.Value is string ? "string" : kv.Value is int ? "int" : kv.Value is long ? "long" : kv.Value is float ? "float" : kv.Value is bool ? "boolean" : "set",
						["value"] = kv.Value is List<string> set ? new JArray (set) : JToken.FromObject (kv.Value),
					};
				Directory.CreateDirectory (Path.GetDirectoryName (path));
				File.WriteAllText (path + ".tmp", json.ToString ());
				File.Copy (path + ".tmp", path, true);
				File.Delete (path + ".tmp");
			}
			ISharedPreferencesOnSharedPreferenceChangeListener [] ls;
			lock (listeners)
				ls = listeners.ToArray ();
			if (ls.Length == 0)
				return;
			Action notify = () => {
				foreach (var key in changed.Distinct ())
					foreach (var l in ls)
						l.OnSharedPreferenceChanged (this, key);
			};
			if (Device.IsMainThread)
				notify ();
			else
				Device.Post (notify);
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferencesImpl prefs;
			readonly List<(string, object, bool)> changes = new List<(string, object, bool)> ();
			bool clear;

			public Editor (SharedPreferencesImpl prefs) { this.prefs = prefs; }

			ISharedPreferencesEditor Put (string key, object value) { lock (changes) changes.Add ((key, value, false)); return this; }
			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);
			public ISharedPreferencesEditor PutFloat (string key, float value) => Put (key, value);
			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);
			public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);
			public ISharedPreferencesEditor PutString (string key, string value) => Put (key, value);
			public ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values) => Put (key, values?.ToList ());
			public ISharedPreferencesEditor Remove (string key) { lock (changes) changes.Add ((key, null, true)); return this; }
			public ISharedPreferencesEditor Clear () { clear = true; return this; }

			public bool Commit ()
			{
				List<(string, object, bool)> list;
				lock (changes) {
					list = changes.ToList ();
					changes.Clear ();
				}
				prefs.Commit (clear, list);
				clear = false;
				// Always true in this stub, where a failed write throws instead. Android's Commit
				// returns false when the file cannot be written.
				return true;
			}

			/// <summary>
			/// Writes the file on the calling thread before returning in this stub. Android's Apply
			/// updates memory at once and writes to disk in the background.
			/// </summary>
			public void Apply () => Commit ();
		}
	}

	[Register ("android/content/ContentValues", DoNotGenerateAcw = true)]
	public sealed class ContentValues : Java.Lang.Object, IParcelable
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public ContentValues () { }
		public ContentValues (ContentValues from) { foreach (var kv in from.values) values [kv.Key] = kv.Value; }

		public void Put (string key, string value) => values [key] = value;
		public void Put (string key, int value) => values [key] = value;
		public void Put (string key, long value) => values [key] = value;
		public void Put (string key, bool value) => values [key] = value;
		public void Put (string key, double value) => values [key] = value;
		public void Put (string key, float value) => values [key] = value;
		public void Put (string key, byte [] value) => values [key] = value;
		public void PutNull (string key) => values [key] = null;
		public object Get (string key) => values.TryGetValue (key, out var v) ? v : null;
		public string GetAsString (string key) => Get (key)?.ToString ();
		public bool ContainsKey (string key) => values.ContainsKey (key);
		public void Remove (string key) => values.Remove (key);
		public int Size () => values.Count;
		public ICollection<string> KeySet () => values.Keys.ToList ();
		public int DescribeContents () => 0;
		/// <summary>
		/// Writes nothing into the parcel in this stub, unlike Android, which stores each value in
		/// it.
		/// </summary>
		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
		public override string ToString () => string.Join (" ", values.Select (kv => kv.Key + "=" + kv.Value));
	}

	/// <summary>The content resolver: file: and content: URIs of this app's files (FileProvider) open as files.</summary>
	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();

		ContentResolver () { }
		protected ContentResolver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		internal static string PathOf (Android.Net.Uri uri)
		{
			if (uri?.Scheme == "file")
				return uri.Path;
			if (uri?.Scheme == "content")
				return Android.Support.V4.Content.FileProvider.PathFor (uri);
			// Other schemes give null, so both streams throw FileNotFoundException in this stub,
			// unlike Android, which also opens android.resource: URIs.
			return null;
		}

		public Stream OpenInputStream (Android.Net.Uri uri)
		{
			var path = PathOf (uri);
			if (path == null || !File.Exists (path))
				throw new Java.IO.FileNotFoundException ("No content provider: " + uri);
			return File.OpenRead (path);
		}

		public Stream OpenOutputStream (Android.Net.Uri uri)
		{
			var path = PathOf (uri) ?? throw new Java.IO.FileNotFoundException ("No content provider: " + uri);
			return new FileStream (path, FileMode.Create, FileAccess.Write);
		}
	}

	[Register ("android/content/ContentProvider", DoNotGenerateAcw = true)]
	public abstract class ContentProvider : Java.Lang.Object
	{
		protected ContentProvider () { }
		protected ContentProvider (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Context Context => Device.Application;
		/// <summary>
		/// Returns true here, unlike Android, where ContentProvider.OnCreate is abstract.
		/// </summary>
		public virtual bool OnCreate () => true;
	}

	// ---- loaders ----

	[Register ("android/content/Loader", DoNotGenerateAcw = true)]
	public class Loader : Java.Lang.Object
	{
		public Loader (Context context) { Context = context?.ApplicationContext ?? context; }
		protected Loader (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context Context { get; }
		public int Id { get; internal set; }
		public bool IsStarted { get; private set; }
		public bool IsAbandoned { get; private set; }
		public bool IsReset { get; private set; } = true;
		internal Action<Loader, Java.Lang.Object> Listener;

		public void StartLoading ()
		{
			IsStarted = true;
			IsReset = false;
			IsAbandoned = false;
			OnStartLoading ();
		}

		public void StopLoading ()
		{
			IsStarted = false;
			OnStopLoading ();
		}

		public void ForceLoad () => OnForceLoad ();
		public bool CancelLoad () => OnCancelLoad ();
		public void Abandon () { IsAbandoned = true; OnAbandon (); }

		public void Reset ()
		{
			OnReset ();
			IsReset = true;
			IsStarted = false;
			IsAbandoned = false;
		}

		/// <summary>Hands a result to the loader's owner (the LoaderManager's callbacks), on the main thread.</summary>
		public virtual void DeliverResult (Java.Lang.Object data)
		{
			var l = Listener;
			if (l == null)
				return;
			if (Device.IsMainThread)
				l (this, data);
			else
				Device.Post (() => l (this, data));
		}

		protected virtual void OnStartLoading () { }
		protected virtual void OnStopLoading () { }
		protected virtual void OnForceLoad () { }
		protected virtual bool OnCancelLoad () => false;
		protected virtual void OnAbandon () { }
		protected virtual void OnReset () { }
	}

	/// <summary>A loader whose LoadInBackground runs on a worker thread; the result comes back on the main thread.</summary>
	[Register ("android/content/AsyncTaskLoader", DoNotGenerateAcw = true)]
	public abstract class AsyncTaskLoader : Loader
	{
		int generation;

		protected AsyncTaskLoader (Context context) : base (context) { }
		protected AsyncTaskLoader (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract Java.Lang.Object LoadInBackground ();
		public virtual void OnCanceled (Java.Lang.Object data) { }

		protected override void OnForceLoad ()
		{
			var mine = Interlocked.Increment (ref generation);
			Device.BeginBackgroundWork ();
			// Each ForceLoad queues its own pool work item, so an older LoadInBackground may still
			// be running when a newer one starts. Android's AsyncTaskLoader waits for a canceled
			// load to end before starting the next.
			ThreadPool.QueueUserWorkItem (_ => {
				try {
					Java.Lang.Object result = null;
					try {
						result = LoadInBackground ();
					} catch (Exception e) {
						// The exception is reported, and a null result then goes on to
						// DeliverResult or OnCanceled in this stub. On Android, an exception from
						// LoadInBackground other than OperationCanceledException ends the process.
						Device.ReportError (e);
					}
					Device.Post (() => {
						if (mine != Volatile.Read (ref generation) || IsAbandoned)
							OnCanceled (result);
						else
							DeliverResult (result);
					});
				} finally {
					Device.EndBackgroundWork ();
				}
			});
		}

		/// <summary>
		/// Always true in this stub, unlike Android, which returns false when no load is running to
		/// cancel.
		/// </summary>
		protected override bool OnCancelLoad ()
		{
			Interlocked.Increment (ref generation);
			return true;
		}
	}
}
