using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Events.DAL.Accessors.Interface;
using Events.Net.Reachability;
using Events.PlatformBridge;
using Events.Plugins.FileStore;
using Events.Services;
using Events.Services.Localization;
using Events.Services.MobileServiceSync;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.File;

namespace Events.Tests
{
	/// <summary>
	/// Test double of the platform's small services (paths, databases, proxy, build, time zone, main thread, a log that
	/// keeps nothing): what the Android classes of 001 do, on plain files.
	/// </summary>
	public sealed class TestPlatform : Services.Logger, Logging.ILogWriter, IPlatformPathProvider, IDatabaseProvider, ISystemSettings, ISystemApplicationSettings,
		IBuildInfo, ITimeZoneProvider, ITimeZoneSerializer, IDateTimePreferences, IMvxMainThreadDispatcher, IPlatformInfo
	{
		readonly string _root;
		readonly int? _proxyPort;

		/// <summary>
		/// The proxy is the one of the Java properties, or, for a device of its own, the given port.
		/// </summary>
		public TestPlatform (string root, int? proxyPort = null)
		{
			_root = root;
			_proxyPort = proxyPort;
		}

		public string LocalPath => Path.Combine (_root, "files");
		public string BundlePath => LocalPath;
		public string BundleFolder => "bundle";
		public string DatabasePath (string name) => Path.Combine (_root, "databases", name);
		public string GetClientDatabasePath () => DatabasePath ("client.db");
		public string GetContentDatabasePath (EVContext context) => DatabasePath (context.Id);

		public NetProxy Proxy {
			get {
				var host = _proxyPort.HasValue ? "127.0.0.1" : Java.Lang.JavaSystem.GetProperty ("http.proxyHost");
				var port = _proxyPort?.ToString () ?? Java.Lang.JavaSystem.GetProperty ("http.proxyPort");
				return string.IsNullOrEmpty (host) || string.IsNullOrEmpty (port) ? null : new NetProxy (host, port);
			}
		}

		public bool HttpsEnabled => false;
		public int BuildVersion => 1;
		public string AppId => "events.tests";
		public TimeZoneInfo GetConferenceTimeZone (int conferenceId) => Mvx.Resolve<IConferenceAccessor> ().GetById (conferenceId).TimeZone;
		public TimeZoneInfo Deserialize (string data) => TimeZoneInfo.FromSerializedString (data);
		public string Serialize (TimeZoneInfo timeZone) => timeZone.ToSerializedString ();
		public HourFormat HourFormat => HourFormat.H24;
		public PlatformType Platform => PlatformType.Android;
		public LogLevel MinLevel => LogLevel.None;
		public override void Write (LogLevel lvl, string tag, string message) { }

		public bool RequestMainThreadAction (Action action)
		{
			action ();
			return true;
		}
	}

	/// <summary>
	/// Test double of the shared preferences: one set of keys per device and context, kept for the run.
	/// </summary>
	public sealed class TestPreferences : AbstractPreferences, IGlobalPreferences
	{
		static readonly ConcurrentDictionary<string, string> Store = new ConcurrentDictionary<string, string> ();
		readonly string _device;

		public TestPreferences (string device = "device1")
			: base (App.Context)
		{
			_device = device;
		}

		string Key (string key) => _device + "/" + CurrentContext.Id + "/" + key;

		public override Preference GetPreference (string key) => CreatePreference (key, Store.TryGetValue (Key (key), out var value) ? value : null);
		protected override void PutPreference (Preference pref) => Store [Key (pref.Key)] = pref.Value;
		public override void DeletePreference (string key) => Store.TryRemove (Key (key), out _);
		public override void ClearPreferencesBySuffix (string suffix) => Store.Keys.Where (k => k.StartsWith (Key (string.Empty)) && k.Contains (suffix)).ToList ().ForEach (k => Store.TryRemove (k, out _));
		public override void DeleteAllPreferences () => ClearPreferencesBySuffix (string.Empty);
	}

	/// <summary>
	/// Test double of the platform's file store (DroidFileStore): the MvvmCross one with file metadata.
	/// </summary>
	public sealed class TestFileStore : MvxIoFileStoreBase, IFileStore
	{
		public TestFileStore (string root)
			: base (root)
		{
		}

		public IDirectoryInfo GetDirectoryInfo (string path) => Info (new Plugins.FileStore.DirectoryInfo (), new System.IO.DirectoryInfo (path));
		public IFileInfo GetFileInfo (string path) => Info (new Plugins.FileStore.FileInfo { Length = new System.IO.FileInfo (path).Length }, new System.IO.FileInfo (path));
		public void SetLastWriteTime (string name, DateTime dateTime) => File.SetLastWriteTime (name, dateTime);
		public void SetAttributes (string name, Plugins.FileStore.FileAttributes attributes) => File.SetAttributes (name, (System.IO.FileAttributes) attributes);
		public string GetFullPath (string path) => NativePath (path);
		public string GetTempFileName () => NativePath (Guid.NewGuid ().ToString ());
		public char DirectorySeparatorChar => Path.DirectorySeparatorChar;
		public char AltDirectorySeparatorChar => Path.AltDirectorySeparatorChar;

		static T Info<T> (T info, FileSystemInfo native) where T : FileStoreElementInfo
		{
			info.Attributes = (Plugins.FileStore.FileAttributes) native.Attributes;
			info.CreationTime = native.CreationTime;
			info.Exists = native.Exists;
			info.LastAccessTime = native.LastAccessTime;
			info.LastWriteTime = native.LastWriteTime;
			info.Name = native.Name;
			return info;
		}
	}

	/// <summary>
	/// Test double of a platform service that no job here reads back (analytics, push, alerts): it does nothing.
	/// </summary>
	public class Null<T> : DispatchProxy where T : class
	{
		public static T Create () => DispatchProxy.Create<T, Null<T>> ();

		protected override object Invoke (MethodInfo method, object [] args)
		{
			var type = method.ReturnType;
			if (type == typeof (Task))
				return Task.CompletedTask;
			if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (Task<>))
				return typeof (Task).GetMethod ("FromResult").MakeGenericMethod (type.GetGenericArguments ()).Invoke (null, new object [] { null });
			if (type.IsInterface && type.IsGenericType && typeof (IEnumerable).IsAssignableFrom (type))
				return Array.CreateInstance (type.GetGenericArguments () [0], 0);
			return type.IsValueType && type != typeof (void) ? Activator.CreateInstance (type) : null;
		}
	}

	/// <summary>
	/// Test double of the platform's resource loader (DroidResourceLoader): resources are plain files.
	/// </summary>
	public sealed class TestResourceLoader : MvvmCross.Plugins.ResourceLoader.MvxResourceLoader
	{
		public override void GetResourceStream (string resourcePath, Action<Stream> streamAction)
		{
			using (var stream = File.OpenRead (resourcePath))
				streamAction (stream);
		}
	}

	/// <summary>
	/// Test double of the platform's local notifications (alarms): none is fired in these tests.
	/// </summary>
	public sealed class TestNotificationService : Services.Notifications.AbstractNotificationService
	{
		public override void ScheduleNotification (int eventId, Services.Notifications.NotificationType notificationType, int objectId) { }
		public override void StopScheluleNotification (int eventId, Services.Notifications.NotificationType notificationType, int objectId) { }
		public override void StopAllScheduleNotifications (int eventId, Services.Notifications.NotificationType notificationType) { }
	}

	/// <summary>
	/// Test double of the platform's reachability (DroidReachability): reachable until told otherwise.
	/// </summary>
	public sealed class TestReachability : BaseNetworkReachability
	{
		NetworkStatus _status = NetworkStatus.Reachable;

		public override event EventHandler<NetworkReachabilityStatusChangedEventArgs> ReachabilityChanged;

		public override NetworkStatus InternetConnectionStatus => _status;

		public void Set (NetworkStatus status)
		{
			_status = status;
			ReachabilityChanged?.Invoke (this, new NetworkReachabilityStatusChangedEventArgs (status));
		}
	}

	/// <summary>
	/// Test double of the platform's offline store file (AndroidMobileServiceSyncDatabase).
	/// </summary>
	public sealed class TestSyncDatabase : MobileServiceSyncDatabase
	{
		readonly string _path;

		public TestSyncDatabase (string path)
		{
			_path = path;
		}

		protected override void InitializeDatabase () => Directory.CreateDirectory (Path.GetDirectoryName (_path));
		protected override string BuildDatabaseFullPath (string dbFileName) => _path;
	}

	/// <summary>
	/// Test double of the platform's culture (AndroidCultureInfoProvider): an English device.
	/// </summary>
	public sealed class TestCultureInfoProvider : BaseCultureInfoProvider
	{
		public TestCultureInfoProvider (AppSettings.IAppSettings appSettings, ICultureStore cultureStore)
			: base (appSettings, cultureStore)
		{
		}

		protected override string GetSystemLanguageCode () => "en";
	}
}
