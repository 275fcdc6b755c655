// Stand-in for Mono.Android's Android.Content.PM: the package manager knows this app's package (from
// Properties/AndroidManifest.xml beside the app's Resources folder when there is one, else the assembly)
// and the activities that intents resolve to; other packages are not installed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }

	public enum ScreenOrientation
	{
		Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5,
		SensorLandscape = 6, SensorPortrait = 7, ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10,
		UserLandscape = 11, UserPortrait = 12, FullUser = 13, Locked = 14,
	}

	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

	[Flags]
	public enum ConfigChanges
	{
		Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64,
		Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048,
		Density = 4096, LayoutDirection = 8192, FontScale = 1073741824,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1, Receivers = 2, Services = 4, Providers = 8, Instrumentation = 16, IntentFilters = 32,
		Signatures = 64, ResolvedFilter = 64, MetaData = 128, Gids = 256, DisabledComponents = 512,
		SharedLibraryFiles = 1024, UriPermissionPatterns = 2048, Permissions = 4096, UninstalledPackages = 8192,
		Configurations = 16384, MatchDefaultOnly = 65536,
	}

	[Register ("android/content/pm/PackageItemInfo", DoNotGenerateAcw = true)]
	public class PackageItemInfo : Java.Lang.Object
	{
		public string Name { get; set; }
		public string PackageName { get; set; }
		public int LabelRes { get; set; }
		public Java.Lang.ICharSequence NonLocalizedLabel { get; set; }
		public int Icon { get; set; }
		public Bundle MetaData { get; set; }
		internal Java.Lang.ICharSequence LoadLabel () => NonLocalizedLabel ?? (LabelRes != 0 ? new Java.Lang.String (AppResources.GetValue (LabelRes) ?? "") : new Java.Lang.String (Name ?? PackageName ?? ""));
	}

	[Register ("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
	public class ApplicationInfo : PackageItemInfo
	{
		public string DataDir { get; set; }
		public string SourceDir { get; set; }
		public int Theme { get; set; }
		/// <summary>
		/// Defaults to 23, and the manifest is not read for it, while Android takes the app's
		/// targetSdkVersion from its manifest.
		/// </summary>
		public int TargetSdkVersion { get; set; } = 23;
		public string ProcessName { get; set; }
		public string ClassName { get; set; }
	}

	[Register ("android/content/pm/ComponentInfo", DoNotGenerateAcw = true)]
	public class ComponentInfo : PackageItemInfo
	{
		public ApplicationInfo ApplicationInfo { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Exported { get; set; }
	}

	[Register ("android/content/pm/ActivityInfo", DoNotGenerateAcw = true)]
	public class ActivityInfo : ComponentInfo
	{
		public int Theme { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
		public ConfigChanges ConfigChanges { get; set; }
	}

	[Register ("android/content/pm/ServiceInfo", DoNotGenerateAcw = true)]
	public class ServiceInfo : ComponentInfo { }

	[Register ("android/content/pm/ResolveInfo", DoNotGenerateAcw = true)]
	public class ResolveInfo : Java.Lang.Object
	{
		public ActivityInfo ActivityInfo { get; set; }
		public ServiceInfo ServiceInfo { get; set; }
		public IntentFilter Filter { get; set; }
		public int Priority { get; set; }
		public Java.Lang.ICharSequence LoadLabel (PackageManager pm) => ActivityInfo?.LoadLabel () ?? ServiceInfo?.LoadLabel ();
	}

	[Register ("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
		public long FirstInstallTime { get; set; }
		public long LastUpdateTime { get; set; }
		public ApplicationInfo ApplicationInfo { get; set; }
		public IList<ActivityInfo> Activities { get; set; }
		public string [] RequestedPermissions { get; set; }
	}

	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager ();

		PackageManager () { }
		protected PackageManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		[Register ("android/content/pm/PackageManager$NameNotFoundException", DoNotGenerateAcw = true)]
		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException () { }
			public NameNotFoundException (string name) : base (name) { }
		}

		static Manifest manifest;

		sealed class Manifest
		{
			public Assembly App;
			public string Package, VersionName;
			public int VersionCode;
			public ApplicationInfo Info;
		}

		static Manifest M {
			get {
				var app = Device.AppAssembly;
				var m = manifest;
				if (m != null && m.App == app)
					return m;
				m = new Manifest { App = app };
				var file = Device.ResourcesDirectory == null ? null : Path.Combine (Path.GetDirectoryName (Device.ResourcesDirectory.TrimEnd ('/', '\\')) ?? "", "Properties", "AndroidManifest.xml");
				XNamespace android = AppResources.AndroidNamespace;
				var root = file != null && File.Exists (file) ? XDocument.Load (file).Root : null;
				m.Package = (string) root?.Attribute ("package") ?? app?.GetName ().Name?.ToLowerInvariant () ?? "app";
				m.VersionName = (string) root?.Attribute (android + "versionName") ?? app?.GetName ().Version?.ToString (2) ?? "1.0";
				m.VersionCode = int.TryParse ((string) root?.Attribute (android + "versionCode"), out var code) ? code : 1;
				var attr = app == null ? null : Device.AppTypes.Select (t => t.GetCustomAttribute<Android.App.ApplicationAttribute> ()).FirstOrDefault (a => a != null);
				m.Info = new ApplicationInfo {
					PackageName = m.Package,
					Name = m.Package,
					DataDir = Device.DataDirectory,
					SourceDir = app?.Location,
					ProcessName = m.Package,
					Theme = AppResources.ResolveReference (attr?.Theme),
					LabelRes = AppResources.ResolveReference (attr?.Label),
				};
				if (m.Info.LabelRes == 0 && attr?.Label != null)
					m.Info.NonLocalizedLabel = new Java.Lang.String (attr.Label);
				manifest = m;
				return m;
			}
		}

		internal static string AppPackageName => M.Package;
		internal static ApplicationInfo AppInfo => M.Info;

		public virtual PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			// Only this app's package is known here, unlike Android, which returns info for any
			// installed package and throws only for names that are not installed.
			if (packageName != AppPackageName)
				throw new NameNotFoundException (packageName);
			var info = new PackageInfo {
				PackageName = AppPackageName,
				VersionName = M.VersionName,
				VersionCode = M.VersionCode,
				ApplicationInfo = AppInfo,
				FirstInstallTime = (long) (Device.BootTime - DateTime.UnixEpoch).TotalMilliseconds,
			};
			// Both install times are the device boot time in this stub, not the package's real
			// install and update times as on Android.
			info.LastUpdateTime = info.FirstInstallTime;
			if (flags.HasFlag (PackageInfoFlags.Activities))
				info.Activities = Device.AppTypes.Where (t => typeof (Android.App.Activity).IsAssignableFrom (t)).Select (Device.ActivityInfoOf).ToList ();
			return info;
		}

		public virtual ApplicationInfo GetApplicationInfo (string packageName, PackageInfoFlags flags)
			=> packageName == AppPackageName ? AppInfo : throw new NameNotFoundException (packageName);

		public virtual Java.Lang.ICharSequence GetApplicationLabelFormatted (ApplicationInfo info) => info.LoadLabel ();
		public string GetApplicationLabel (ApplicationInfo info) => GetApplicationLabelFormatted (info)?.ToString ();

		/// <summary>The launcher intent of this app (MAIN/LAUNCHER to its MainLauncher activity); null for another package.</summary>
		public virtual Intent GetLaunchIntentForPackage (string packageName)
		{
			if (packageName != AppPackageName)
				return null;
			var launcher = Device.AppTypes.FirstOrDefault (t => t.GetCustomAttribute<Android.App.ActivityAttribute> ()?.MainLauncher == true);
			if (launcher == null)
				return null;
			var intent = new Intent (Intent.ActionMain).AddCategory (Intent.CategoryLauncher).SetComponent (new ComponentName (AppPackageName, Device.JavaName (launcher)));
			return intent.AddFlags (ActivityFlags.NewTask);
		}

		public virtual ResolveInfo ResolveActivity (Intent intent, PackageInfoFlags flags) => QueryIntentActivities (intent, flags).FirstOrDefault ();

		/// <summary>The activities that take the intent: the app's own, or the device's app for the intent's kind.</summary>
		public virtual IList<ResolveInfo> QueryIntentActivities (Intent intent, PackageInfoFlags flags)
		{
			// At most one activity is returned here, where Android lists every activity whose
			// intent filters match.
			var type = Device.ResolveComponent (intent, typeof (Android.App.Activity));
			if (type != null)
				return new List<ResolveInfo> { new ResolveInfo { ActivityInfo = Device.ActivityInfoOf (type) } };
			var external = Device.ResolveActivityName (intent);
			if (external == null)
				return new List<ResolveInfo> ();
			var appInfo = new ApplicationInfo { PackageName = external.PackageName, Name = external.PackageName, NonLocalizedLabel = new Java.Lang.String (external.PackageName) };
			return new List<ResolveInfo> { new ResolveInfo { ActivityInfo = new ActivityInfo { Name = external.ClassName, PackageName = external.PackageName, ApplicationInfo = appInfo, Exported = true } } };
		}

		/// <summary>
		/// Every feature is reported as present, unlike Android, which returns true only for
		/// features the device declares.
		/// </summary>
		public virtual bool HasSystemFeature (string name) => true;
		/// <summary>
		/// Every permission is reported as granted for any package, unlike Android, which returns
		/// Denied for permissions that were not granted.
		/// </summary>
		public virtual Permission CheckPermission (string permName, string pkgName) => Permission.Granted;
	}
}

namespace Android.Util
{
	[Register ("android/util/AndroidException", DoNotGenerateAcw = true)]
	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException () { }
		public AndroidException (string message) : base (message) { }
	}
}
