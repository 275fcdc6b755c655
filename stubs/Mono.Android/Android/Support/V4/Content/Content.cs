// Stand-in for the support library's Android.Support.V4.Content: ContextCompat, FileProvider (content: URIs
// for the app's files, by the paths its [MetaData] xml names) and LocalBroadcastManager (in-app broadcasts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.Runtime;

namespace Android.Support.V4.Content
{
	[Register ("android/support/v4/content/ContextCompat", DoNotGenerateAcw = true)]
	public class ContextCompat : Java.Lang.Object
	{
		protected ContextCompat () { }
		public static Permission CheckSelfPermission (Context context, string permission) => context.CheckSelfPermission (permission);
		public static int GetColor (Context context, int id) => context.Resources.GetColor (id, context.Theme).ToArgb ();
		public static Android.Content.Res.ColorStateList GetColorStateList (Context context, int id) => context.Resources.GetColorStateList (id, context.Theme);
		public static Android.Graphics.Drawables.Drawable GetDrawable (Context context, int id) => context.GetDrawable (id);
		public static Java.IO.File [] GetExternalFilesDirs (Context context, string type) => context.GetExternalFilesDirs (type);
		public static bool StartActivities (Context context, Intent [] intents) { context.StartActivities (intents); return true; }
	}

	[Register ("android/support/v4/content/FileProvider", DoNotGenerateAcw = true)]
	public class FileProvider : ContentProvider
	{
		public FileProvider () { }
		protected FileProvider (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The roots (name, folder) the provider of an authority declares in its FILE_PROVIDER_PATHS xml.</summary>
		static List<(string Name, string Dir)> Roots (string authority)
		{
			var context = (Context) Device.Application;
			var provider = Device.AppTypes.FirstOrDefault (t => typeof (FileProvider).IsAssignableFrom (t)
				&& (t.GetCustomAttribute<ContentProviderAttribute> ()?.Authorities ?? new string [0])
					.Any (a => a.Replace ("@PACKAGE_NAME@", PackageManager.AppPackageName) == authority))
				?? throw new Java.Lang.IllegalArgumentException ("Couldn't find meta-data for provider with authority " + authority);
			var meta = provider.GetCustomAttributes<MetaDataAttribute> ().FirstOrDefault (m => m.Name == "android.support.FILE_PROVIDER_PATHS")
				?? throw new Java.Lang.IllegalArgumentException ("Missing android.support.FILE_PROVIDER_PATHS meta-data");
			var file = AppResources.GetFile (AppResources.ResolveReference (meta.Resource))
				?? throw new Android.Content.Res.Resources.NotFoundException (meta.Resource);
			XNamespace android = AppResources.AndroidNamespace;
			var roots = new List<(string, string)> ();
			foreach (var e in XDocument.Load (file).Root.Elements ()) {
				string dir;
				switch (e.Name.LocalName) {
				case "root-path": dir = "/"; break;
				case "files-path": dir = context.FilesDir.Path; break;
				case "cache-path": dir = context.CacheDir.Path; break;
				case "external-path": dir = Path.Combine (Device.DataDirectory, "external"); break;
				case "external-files-path": dir = context.GetExternalFilesDir (null).Path; break;
				case "external-cache-path": dir = context.ExternalCacheDir.Path; break;
				default: continue;
				}
				var sub = (string) e.Attribute ("path") ?? (string) e.Attribute (android + "path") ?? "";
				roots.Add (((string) e.Attribute ("name") ?? (string) e.Attribute (android + "name"), Path.GetFullPath (Path.Combine (dir, sub))));
			}
			return roots;
		}

		/// <summary>content://authority/root-name/path for a file under one of the provider's roots.</summary>
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
		{
			// Path.GetFullPath only normalizes the path text; the library compares canonical
			// paths, so a file reached through a symbolic link may match no root here though it
			// would there.
			var path = Path.GetFullPath (file.Path);
			foreach (var root in Roots (authority).OrderByDescending (r => r.Dir.Length)) {
				var dir = root.Dir.TrimEnd ('/') + "/";
				if (path.StartsWith (dir, StringComparison.Ordinal))
					return Android.Net.Uri.Parse ("content://" + authority + "/" + Android.Net.Uri.Encode (root.Name) + "/" + Android.Net.Uri.Encode (path.Substring (dir.Length), "/"));
			}
			throw new Java.Lang.IllegalArgumentException ("Failed to find configured root that contains " + path);
		}

		/// <summary>The file a content: URI of an app FileProvider names.</summary>
		internal static string PathFor (Android.Net.Uri uri)
		{
			var segments = uri.PathSegments;
			if (segments.Count == 0)
				return null;
			var root = Roots (uri.Authority).FirstOrDefault (r => r.Name == segments [0]);
			return root.Dir == null ? null : Path.Combine (root.Dir, string.Join ("/", segments.Skip (1)));
		}
	}

	/// <summary>Broadcasts inside the app: its own registry, delivered on the main thread.</summary>
	[Register ("android/support/v4/content/LocalBroadcastManager", DoNotGenerateAcw = true)]
	public sealed class LocalBroadcastManager : Java.Lang.Object
	{
		static readonly LocalBroadcastManager instance = new LocalBroadcastManager ();
		readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> receivers = new List<(BroadcastReceiver, IntentFilter)> ();

		LocalBroadcastManager () { }

		public static LocalBroadcastManager GetInstance (Context context) => instance;

		public void RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add ((receiver, new IntentFilter (filter)));
		}

		public void UnregisterReceiver (BroadcastReceiver receiver)
		{
			lock (receivers)
				receivers.RemoveAll (r => r.Receiver == receiver);
		}

		/// <summary>Queues the broadcast for the receivers whose filters match; false if none does.</summary>
		public bool SendBroadcast (Intent intent)
		{
			var targets = Targets (intent);
			if (targets.Count == 0)
				return false;
			// The posted call delivers to the receivers matched at send time, even ones
			// unregistered before it runs; the library marks unregistered receivers dead and skips
			// them.
			Device.Post (() => Deliver (targets, intent));
			return true;
		}

		public void SendBroadcastSync (Intent intent) => Deliver (Targets (intent), intent);

		List<BroadcastReceiver> Targets (Intent intent)
		{
			lock (receivers)
				return receivers.Where (r => r.Filter.Matches (intent)).Select (r => r.Receiver).ToList ();
		}

		static void Deliver (List<BroadcastReceiver> targets, Intent intent)
		{
			foreach (var r in targets)
				r.OnReceive (Device.Application, intent);
		}
	}
}
