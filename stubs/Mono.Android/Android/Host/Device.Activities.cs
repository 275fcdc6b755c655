// Stand-in for Android's activity manager: resolves intents to the app's components (explicit class or
// [IntentFilter]), keeps the activity stack (one task) and drives each activity's lifecycle on the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.Host
{
	public static partial class Device
	{
		static readonly List<Activity> activities = new List<Activity> ();
		static readonly List<Dialog> dialogs = new List<Dialog> ();
		static readonly List<Android.Widget.Toast> toasts = new List<Android.Widget.Toast> ();
		static readonly List<Intent> externalIntents = new List<Intent> ();

		/// <summary>The activity stack, bottom first (read on the main thread).</summary>
		public static IReadOnlyList<Activity> Activities => Invoke (() => activities.ToList ());

		/// <summary>The activity on top of the stack, or null.</summary>
		public static Activity TopActivity => Invoke (() => activities.LastOrDefault ());

		/// <summary>The dialogs showing, in the order they were shown.</summary>
		public static IReadOnlyList<Dialog> Dialogs => Invoke (() => dialogs.ToList ());

		/// <summary>Every toast shown, in order.</summary>
		public static IReadOnlyList<Android.Widget.Toast> Toasts {
			get {
				lock (toasts)
					return toasts.ToList ();
			}
		}

		/// <summary>Intents started that the device's own apps handle (a browser, the dialer, the camera ...).</summary>
		public static IReadOnlyList<Intent> ExternalIntents {
			get {
				lock (externalIntents)
					return externalIntents.ToList ();
			}
		}

		internal static void AddToast (Android.Widget.Toast toast)
		{
			lock (toasts)
				toasts.Add (toast);
		}

		internal static void AddDialog (Dialog dialog) => dialogs.Add (dialog);
		internal static void RemoveDialog (Dialog dialog) => dialogs.Remove (dialog);

		/// <summary>Presses Back: the top dialog that is showing and takes keys gets it, else the top activity's OnBackPressed.</summary>
		public static void Back ()
		{
			Invoke (() => {
				var dialog = dialogs.LastOrDefault (d => (d.Window.Attributes.Flags & Views.WindowManagerFlags.NotFocusable) == 0);
				if (dialog != null)
					dialog.OnBackPressed ();
				else
					activities.LastOrDefault ()?.OnBackPressed ();
			});
		}

		internal static bool IsTaskRoot (Activity a) => activities.Count > 0 && activities [0] == a;

		// ---- resolving intents ----

		/// <summary>The Java name Android knows a component by: its [Register] name, its manifest attribute's
		/// Name, else its namespace in lower case and its name.</summary>
		internal static string JavaName (Type type)
		{
			var reg = type.GetCustomAttribute<Android.Runtime.RegisterAttribute> (false);
			if (reg != null)
				return reg.Name.Replace ('/', '.');
			var name = type.GetCustomAttribute<ActivityAttribute> ()?.Name ?? type.GetCustomAttribute<ServiceAttribute> ()?.Name
				?? type.GetCustomAttribute<BroadcastReceiverAttribute> ()?.Name;
			if (name != null)
				return name;
			return (type.Namespace ?? "").ToLowerInvariant () + "." + type.Name;
		}

		static Type TypeForClassName (string className, Type baseType)
		{
			foreach (var t in AppTypes)
				if (baseType.IsAssignableFrom (t) && (JavaName (t) == className || string.Equals (t.FullName, className, StringComparison.OrdinalIgnoreCase)))
					return t;
			return null;
		}

		/// <summary>The manifest filters of a component class ([IntentFilter], plus MAIN/LAUNCHER for the main launcher).</summary>
		static IEnumerable<IntentFilter> FiltersOf (Type type)
		{
			foreach (var a in type.GetCustomAttributes<IntentFilterAttribute> ())
				yield return ToFilter (a);
			if (type.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true) {
				var f = new IntentFilter (Intent.ActionMain);
				f.AddCategory (Intent.CategoryLauncher);
				yield return f;
			}
		}

		static string Value (string text) => text == null ? null : AppResources.Resolve (text.Replace ("@PACKAGE_NAME@", PackageManager.AppPackageName));

		static IntentFilter ToFilter (IntentFilterAttribute a)
		{
			var f = new IntentFilter { Priority = a.Priority };
			foreach (var action in a.Actions ?? new string [0])
				f.AddAction (Value (action));
			foreach (var c in a.Categories ?? new string [0])
				f.AddCategory (Value (c));
			foreach (var s in One (a.DataScheme, a.DataSchemes))
				f.AddDataScheme (Value (s));
			foreach (var h in One (a.DataHost, a.DataHosts))
				f.AddDataAuthority (Value (h), a.DataPort);
			foreach (var p in One (a.DataPath, a.DataPaths))
				f.AddDataPath (Value (p), IntentFilter.PatternLiteral);
			foreach (var p in One (a.DataPathPrefix, a.DataPathPrefixes))
				f.AddDataPath (Value (p), IntentFilter.PatternPrefix);
			foreach (var p in One (a.DataPathPattern, a.DataPathPatterns))
				f.AddDataPath (Value (p), IntentFilter.PatternSimpleGlob);
			foreach (var t in One (a.DataMimeType, a.DataMimeTypes))
				f.AddDataType (Value (t));
			return f;
		}

		static IEnumerable<string> One (string single, string [] many) => (single == null ? new string [0] : new [] { single }).Concat (many ?? new string [0]);

		/// <summary>The app's component class that takes the intent: the one it names, else the first whose
		/// filters match (activities must also accept CATEGORY_DEFAULT, as Android asks of implicit intents).</summary>
		internal static Type ResolveComponent (Intent intent, Type baseType)
		{
			if (intent.Component != null) {
				if (intent.Component.PackageName != null && intent.Component.PackageName != PackageManager.AppPackageName)
					return null;
				var t = intent.Component.Type;
				return t != null && baseType.IsAssignableFrom (t) ? t : TypeForClassName (intent.Component.ClassName, baseType);
			}
			if (intent.Package != null && intent.Package != PackageManager.AppPackageName)
				return null;
			return ResolveAll (intent, baseType).Select (m => m.Type).FirstOrDefault ();
		}

		/// <summary>Matching manifest components, highest filter priority first.</summary>
		static IEnumerable<(Type Type, int Priority)> ResolveAll (Intent intent, Type baseType)
		{
			var probe = intent;
			if (baseType == typeof (Activity) && !intent.HasCategory (Intent.CategoryDefault)) {
				probe = new Intent (intent);
				probe.AddCategory (Intent.CategoryDefault);
			}
			var found = new List<(Type, int)> ();
			foreach (var t in AppTypes.Where (baseType.IsAssignableFrom))
				foreach (var f in FiltersOf (t))
					if (f.Matches (probe) || (probe != intent && f.Matches (intent) && intent.HasCategory (Intent.CategoryLauncher))) {
						found.Add ((t, f.Priority));
						break;
					}
			return found.OrderByDescending (x => x.Item2);
		}

		static readonly string [] externalActions = {
			Intent.ActionView, Intent.ActionDial, Intent.ActionCall, Intent.ActionSend, Intent.ActionSendto, Intent.ActionSendMultiple,
			Intent.ActionInsert, Intent.ActionEdit, Intent.ActionGetContent, Intent.ActionPick, Intent.ActionChooser, Intent.ActionWebSearch,
			"android.media.action.IMAGE_CAPTURE", "android.settings.SETTINGS", "android.settings.APPLICATION_DETAILS_SETTINGS",
			"android.settings.LOCATION_SOURCE_SETTINGS", "android.settings.WIFI_SETTINGS",
		};

		/// <summary>The activity that would take the intent: the app's own, or the device app for the intent's kind; null if none.</summary>
		internal static ComponentName ResolveActivityName (Intent intent)
		{
			var type = ResolveComponent (intent, typeof (Activity));
			if (type != null)
				return new ComponentName (PackageManager.AppPackageName, JavaName (type));
			if (intent.Component != null || !externalActions.Contains (intent.Action))
				return null;
			if (intent.Action == Intent.ActionView && intent.Data == null && intent.Type == null)
				return null;
			var package = intent.Package ?? "com.android." + (intent.Data?.Scheme ?? intent.Action.Substring (intent.Action.LastIndexOf ('.') + 1).ToLowerInvariant ());
			return new ComponentName (package, package + ".Activity");
		}

		internal static ActivityInfo ActivityInfoOf (Type type)
		{
			var a = type.GetCustomAttribute<ActivityAttribute> ();
			return new ActivityInfo {
				Name = JavaName (type),
				PackageName = PackageManager.AppPackageName,
				ApplicationInfo = PackageManager.AppInfo,
				Theme = AppResources.ResolveReference (a?.Theme),
				LabelRes = AppResources.ResolveReference (a?.Label),
				NonLocalizedLabel = a?.Label != null && !a.Label.StartsWith ("@", StringComparison.Ordinal) ? new Java.Lang.String (a.Label) : null,
				LaunchMode = a?.LaunchMode ?? LaunchMode.Multiple,
				ScreenOrientation = a?.ScreenOrientation ?? ScreenOrientation.Unspecified,
				ConfigChanges = a?.ConfigurationChanges ?? 0,
				Exported = a?.Exported ?? false,
			};
		}

		// ---- starting and finishing ----

		/// <summary>Resolves the intent at once (ActivityNotFoundException if nothing takes it) and launches the
		/// activity on the main thread after what is queued.</summary>
		internal static void StartActivity (Context from, Intent intent, int requestCode, Activity resultTo)
		{
			var type = ResolveComponent (intent, typeof (Activity));
			if (type == null) {
				if (ResolveActivityName (intent) == null)
					throw new ActivityNotFoundException ("No Activity found to handle " + intent);
				lock (externalIntents)
					externalIntents.Add (new Intent (intent));
				if (resultTo != null && requestCode >= 0)
					Post (() => {
						// The device's app returns at once without a result (the user backed out).
						if (resultTo.State != Activity.LifecycleState.Resumed)
							return;
						resultTo.PerformPause ();
						resultTo.PendingResults.Add ((requestCode, Result.Canceled, null));
						resultTo.PerformResume ();
					});
				return;
			}
			var delivered = intent.CopyForDelivery ();
			delivered.Component = new ComponentName (PackageManager.AppPackageName, JavaName (type));
			Post (() => Launch (type, delivered, requestCode, resultTo));
		}

		static void Launch (Type type, Intent intent, int requestCode, Activity resultTo)
		{
			var info = type.GetCustomAttribute<ActivityAttribute> ();
			var mode = info?.LaunchMode ?? LaunchMode.Multiple;
			var flags = intent.Flags;
			var previousTop = activities.LastOrDefault ();
			var dying = new List<Activity> ();

			if (flags.HasFlag (ActivityFlags.NewTask) && flags.HasFlag (ActivityFlags.ClearTask)) {
				dying.AddRange (activities);
				activities.Clear ();
			}

			var existing = activities.LastOrDefault (a => a.GetType () == type && !a.IsFinishing);
			if (existing != null) {
				Activity reuse = null;
				if (flags.HasFlag (ActivityFlags.ClearTop) || mode == LaunchMode.SingleTask || mode == LaunchMode.SingleInstance) {
					var index = activities.IndexOf (existing);
					dying.AddRange (activities.Skip (index + 1));
					activities.RemoveRange (index + 1, activities.Count - index - 1);
					if (mode != LaunchMode.Multiple || flags.HasFlag (ActivityFlags.SingleTop))
						reuse = existing;
					else {
						activities.Remove (existing);
						dying.Add (existing);
					}
				} else if (flags.HasFlag (ActivityFlags.ReorderToFront)) {
					activities.Remove (existing);
					activities.Add (existing);
					intent.AddFlags (ActivityFlags.BroughtToFront);
					reuse = existing;
				} else if ((flags.HasFlag (ActivityFlags.SingleTop) || mode == LaunchMode.SingleTop) && existing == previousTop)
					reuse = existing;
				if (reuse != null) {
					foreach (var d in dying)
						d.MarkFinishing ();
					if (reuse.State == Activity.LifecycleState.Resumed) {
						reuse.PerformPause ();
						reuse.PerformNewIntent (intent);
						reuse.PerformResume ();
					} else {
						if (previousTop != null && previousTop != reuse && previousTop.State == Activity.LifecycleState.Resumed)
							previousTop.PerformPause ();
						reuse.PerformNewIntent (intent);
					}
					Settle (previousTop, dying);
					return;
				}
			}

			foreach (var d in dying)
				d.MarkFinishing ();
			var activity = (Activity) CreateComponent (type);
			activity.Attach (new ContextImpl (), intent, info, requestCode >= 0 ? resultTo : null, requestCode);
			activities.Add (activity);
			Settle (previousTop, dying);
		}

		/// <summary>Brings the stack to rest: the old top pauses, the new top comes up (created, restarted or
		/// resumed, results delivered first), then the others stop and the dying are destroyed.</summary>
		static void Settle (Activity previousTop, List<Activity> dying)
		{
			var top = activities.LastOrDefault ();
			if (previousTop != null && previousTop != top && previousTop.State == Activity.LifecycleState.Resumed)
				previousTop.PerformPause ();
			if (top != null)
				BringUp (top);
			foreach (var a in activities.Where (a => a != activities.LastOrDefault ()).ToList ())
				BringDown (a, false);
			foreach (var a in dying)
				BringDown (a, true);
			// An activity with NoHistory leaves the stack once another one covers it.
			if (previousTop != null && previousTop != activities.LastOrDefault () && activities.Contains (previousTop) && previousTop.Info?.NoHistory == true)
				previousTop.Finish ();
		}

		static void BringUp (Activity a)
		{
			switch (a.State) {
			case Activity.LifecycleState.Initialized:
				a.PerformCreate (null);
				if (a.IsFinishing)
					return;
				a.PerformStart ();
				a.PerformPostCreate (null);
				if (a.IsFinishing)
					return;
				a.PerformResume ();
				break;
			case Activity.LifecycleState.Stopped:
				a.PerformRestart ();
				a.PerformStart ();
				a.PerformResume ();
				break;
			case Activity.LifecycleState.Started:
			case Activity.LifecycleState.Paused:
				a.PerformResume ();
				break;
			}
		}

		static void BringDown (Activity a, bool destroy)
		{
			if (a.State == Activity.LifecycleState.Resumed)
				a.PerformPause ();
			if (a.State == Activity.LifecycleState.Paused || a.State == Activity.LifecycleState.Started)
				a.PerformStop ();
			if (destroy && a.State != Activity.LifecycleState.Destroyed)
				a.PerformDestroy ();
		}

		/// <summary>Finishes an activity on the main thread after what is queued; its result goes to the one
		/// that started it for a result.</summary>
		internal static void FinishActivity (Activity a)
		{
			Post (() => {
				if (a.State == Activity.LifecycleState.Destroyed)
					return;
				var previousTop = activities.LastOrDefault ();
				activities.Remove (a);
				if (a.ResultTo != null && a.RequestCode >= 0 && activities.Contains (a.ResultTo)) {
					var r = a.ResultValue;
					a.ResultTo.PendingResults.Add ((a.RequestCode, r.Code, r.Data));
				}
				Settle (previousTop, new List<Activity> { a });
			});
		}

		/// <summary>Finishes the whole task (FinishAffinity).</summary>
		internal static void FinishTask (Activity from)
		{
			Post (() => {
				var previousTop = activities.LastOrDefault ();
				var dying = activities.ToList ();
				foreach (var d in dying)
					d.MarkFinishing ();
				activities.Clear ();
				Settle (previousTop, dying);
			});
		}
	}
}
