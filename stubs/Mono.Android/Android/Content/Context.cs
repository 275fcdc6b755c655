// Stand-in for Mono.Android's Android.Content.Context, ContextWrapper and ContextThemeWrapper (the device's
// side of an app's context): every context reaches the device's services (Android.Host.Device) itself.
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
	public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }

	[Flags]
	public enum Bind { None = 0, AutoCreate = 1, DebugUnbind = 2, NotForeground = 4 }

	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		public const string AccessibilityService = "accessibility";
		public const string AccountService = "account";
		public const string ActivityService = "activity";
		public const string AlarmService = "alarm";
		public const string AudioService = "audio";
		public const string ClipboardService = "clipboard";
		public const string ConnectivityService = "connectivity";
		public const string DownloadService = "download";
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string PowerService = "power";
		public const string SearchService = "search";
		public const string TelephonyService = "phone";
		public const string VibratorService = "vibrator";
		public const string WifiService = "wifi";
		public const string WindowService = "window";

		protected Context () { }
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual Context ApplicationContext => (Context) Device.Application ?? Android.App.Application.Context ?? this;
		public virtual string PackageName => PackageManager.AppPackageName;
		public virtual string PackageCodePath => Device.AppAssembly?.Location;
		public virtual ApplicationInfo ApplicationInfo => PackageManager.AppInfo;
		public virtual PackageManager PackageManager => PackageManager.Instance;
		public virtual Resources Resources => Resources.App;
		public virtual AssetManager Assets => AssetManager.App;
		public virtual ContentResolver ContentResolver => ContentResolver.Instance;
		public virtual Looper MainLooper => Looper.MainLooper;
		public virtual Java.Lang.ClassLoader ClassLoader => Java.Lang.ClassLoader.SystemClassLoader;

		Resources.Theme theme;
		int themeResource;
		/// <summary>The theme: the one set with SetTheme, else the application's.</summary>
		public virtual Resources.Theme Theme {
			get {
				if (theme == null) {
					theme = Resources.NewTheme ();
					var res = themeResource != 0 ? themeResource : (PackageManager.AppInfo.Theme);
					if (res != 0)
						theme.ApplyStyle (res, true);
				}
				return theme;
			}
		}
		public virtual void SetTheme (int resid)
		{
			themeResource = resid;
			theme = null;
		}
		internal int ThemeResourceId => themeResource;

		// ---- resources ----

		public string GetString (int resId) => Resources.GetString (resId);
		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId, formatArgs);
		public string GetText (int resId) => Resources.GetText (resId);
		public Java.Lang.ICharSequence GetTextFormatted (int resId) => Resources.GetTextFormatted (resId);
		public Android.Graphics.Color GetColor (int id) => Resources.GetColor (id, Theme);
		public ColorStateList GetColorStateList (int id) => Resources.GetColorStateList (id, Theme);
		public Android.Graphics.Drawables.Drawable GetDrawable (int id) => Resources.GetDrawable (id, Theme);

		public TypedArray ObtainStyledAttributes (int [] attrs) => Theme.ObtainStyledAttributes (attrs);
		public TypedArray ObtainStyledAttributes (int resid, int [] attrs) => Theme.ObtainStyledAttributes (resid, attrs);
		public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs) => Theme.ObtainStyledAttributes (set, attrs, 0, 0);
		public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs, int defStyleAttr, int defStyleRes) => Theme.ObtainStyledAttributes (set, attrs, defStyleAttr, defStyleRes);

		// ---- system services ----

		/// <summary>A system service by name (Context.*Service); null for a service this device lacks.</summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case NotificationService: return NotificationManager.Instance;
			case AlarmService: return AlarmManager.Instance;
			case ActivityService: return ActivityManager.Instance;
			case ConnectivityService: return Android.Net.ConnectivityManager.Instance;
			case LocationService: return Android.Locations.LocationManager.Instance;
			case AccountService: return Android.Accounts.AccountManager.Instance;
			}
			return Inflation.GetUiService (this, name);
		}

		/// <summary>
		/// Every permission check gives Granted in this stub, whatever the permission, pid or uid;
		/// Android returns Denied for a permission the app or caller lacks.
		/// </summary>
		public virtual Permission CheckSelfPermission (string permission) => Permission.Granted;
		public virtual Permission CheckCallingOrSelfPermission (string permission) => Permission.Granted;
		public virtual Permission CheckPermission (string permission, int pid, int uid) => Permission.Granted;

		// ---- components ----

		public virtual void StartActivity (Intent intent) => StartActivity (intent, null);

		/// <summary>Starts an activity. From a context that is not an activity the intent must carry NewTask.</summary>
		public virtual void StartActivity (Intent intent, Bundle options)
		{
			if (!intent.Flags.HasFlag (ActivityFlags.NewTask))
				throw new AndroidRuntimeException ("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag. Is this really what you want?");
			// The options bundle goes no further here, since null is passed on, while Android
			// hands it to the activity launch.
			Device.StartActivity (this, intent, -1, null);
		}

		public void StartActivity (Type type) => StartActivity (new Intent (this, type));

		public virtual void StartActivities (Intent [] intents) => StartActivities (intents, null);

		public virtual void StartActivities (Intent [] intents, Bundle options)
		{
			// Each intent is started in turn with no NewTask check and with the options dropped,
			// unlike StartActivity above; Android's base context requires NewTask on the first
			// intent when called from outside an activity.
			for (int i = 0; i < intents.Length; i++)
				Device.StartActivity (this, intents [i], -1, null);
		}

		public virtual ComponentName StartService (Intent service) => Device.StartService (this, service);
		public virtual bool StopService (Intent name) => Device.StopService (name);

		public virtual void SendBroadcast (Intent intent) => Device.SendBroadcast (this, intent, null, false, null, Result.Ok, null, null);
		public virtual void SendBroadcast (Intent intent, string receiverPermission) => Device.SendBroadcast (this, intent, receiverPermission, false, null, Result.Ok, null, null);
		public virtual void SendOrderedBroadcast (Intent intent, string receiverPermission) => Device.SendBroadcast (this, intent, receiverPermission, true, null, Result.Ok, null, null);
		/// <summary>
		/// The scheduler is ignored in this stub; Android runs the result receiver on that
		/// handler's thread.
		/// </summary>
		public virtual void SendOrderedBroadcast (Intent intent, string receiverPermission, BroadcastReceiver resultReceiver, Handler scheduler, Result initialCode, string initialData, Bundle initialExtras)
			=> Device.SendBroadcast (this, intent, receiverPermission, true, resultReceiver, initialCode, initialData, initialExtras);

		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) => Device.RegisterReceiver (this, receiver, filter);
		/// <summary>
		/// The broadcastPermission and scheduler arguments are ignored in this stub; Android
		/// requires senders to hold that permission and calls the receiver on the scheduler's
		/// thread.
		/// </summary>
		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter, string broadcastPermission, Handler scheduler) => Device.RegisterReceiver (this, receiver, filter);
		public virtual void UnregisterReceiver (BroadcastReceiver receiver) => Device.UnregisterReceiver (receiver);

		// ---- data ----

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferencesImpl.Get (name);

		static Java.IO.File Dir (params string [] parts)
		{
			var path = Path.Combine (Device.DataDirectory, Path.Combine (parts));
			Directory.CreateDirectory (path);
			return new Java.IO.File (path);
		}

		public virtual Java.IO.File DataDir => Dir ();
		public virtual Java.IO.File FilesDir => Dir ("files");
		public virtual Java.IO.File CacheDir => Dir ("cache");
		public virtual Java.IO.File NoBackupFilesDir => Dir ("no_backup");
		public virtual Java.IO.File CodeCacheDir => Dir ("code_cache");
		public virtual Java.IO.File ExternalCacheDir => Dir ("external", "cache");
		public virtual Java.IO.File GetExternalFilesDir (string type) => type == null ? Dir ("external", "files") : Dir ("external", "files", type);
		/// <summary>
		/// Always a one-entry array here; Android gives one entry per shared storage volume.
		/// </summary>
		public virtual Java.IO.File [] GetExternalFilesDirs (string type) => new [] { GetExternalFilesDir (type) };
		public virtual Java.IO.File GetDir (string name, FileCreationMode mode) => Dir ("app_" + name);
		public virtual Java.IO.File GetDatabasePath (string name) => Path.IsPathRooted (name) ? new Java.IO.File (name) : new Java.IO.File (Dir ("databases"), name);
		public virtual Java.IO.File GetFileStreamPath (string name) => new Java.IO.File (FilesDir, name);
		public virtual bool DeleteFile (string name) => GetFileStreamPath (name).Delete ();
		public virtual string [] FileList () => Array.ConvertAll (Directory.GetFiles (FilesDir.Path), Path.GetFileName);
		public virtual Stream OpenFileInput (string name) => File.OpenRead (GetFileStreamPath (name).Path);
		public virtual Stream OpenFileOutput (string name, FileCreationMode mode)
			=> new FileStream (GetFileStreamPath (name).Path, mode.HasFlag (FileCreationMode.Append) ? FileMode.Append : FileMode.Create, FileAccess.Write);
		public virtual bool DeleteDatabase (string name)
		{
			var f = GetDatabasePath (name);
			return f.Delete ();
		}
	}

	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public class ContextWrapper : Context
	{
		public ContextWrapper (Context baseContext) { BaseContext = baseContext; }
		protected ContextWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context BaseContext { get; private set; }

		/// <summary>Sets the context this one wraps (Android calls it once, as the component is made).</summary>
		protected virtual void AttachBaseContext (Context @base)
		{
			if (BaseContext != null)
				throw new Java.Lang.IllegalStateException ("Base context already set");
			BaseContext = @base;
		}

		internal void Attach (Context @base) => AttachBaseContext (@base);

		public override void StartActivity (Intent intent, Bundle options)
		{
			if (BaseContext != null && !(BaseContext is ContextImpl))
				BaseContext.StartActivity (intent, options);
			else
				base.StartActivity (intent, options);
		}

		public override Context ApplicationContext => BaseContext != null && !(BaseContext is ContextImpl) ? BaseContext.ApplicationContext : base.ApplicationContext;
		public override Resources.Theme Theme => BaseContext != null && !(BaseContext is ContextImpl) && ThemeResourceId == 0 ? BaseContext.Theme : base.Theme;
	}

	/// <summary>The base context the device gives an application, activity or service.</summary>
	sealed class ContextImpl : Context
	{
	}

}

namespace Android.Views
{
	[Register ("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
	public class ContextThemeWrapper : Android.Content.ContextWrapper
	{
		public ContextThemeWrapper () : base ((Android.Content.Context) null) { }
		public ContextThemeWrapper (Android.Content.Context @base, int themeResId) : base (@base) { if (themeResId != 0) SetTheme (themeResId); }
		protected ContextThemeWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Android.Util
{
	[Register ("android/util/AndroidRuntimeException", DoNotGenerateAcw = true)]
	public class AndroidRuntimeException : Java.Lang.RuntimeException
	{
		public AndroidRuntimeException () { }
		public AndroidRuntimeException (string message) : base (message) { }
	}
}
