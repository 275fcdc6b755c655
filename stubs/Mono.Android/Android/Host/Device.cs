// Stand-in for the Android device and its system services: the app's folders, the main thread with its
// looper, the device clock, and the launch of the app. The activity manager, broadcasts, services, alarms
// and notifications are in the other Device.*.cs files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Host
{
	public static partial class Device
	{
		static readonly Looper mainLooper;
		static readonly Thread mainThread;
		static string dataDirectory;
		static readonly List<Exception> errors = new List<Exception> ();

		static Device ()
		{
			BootTime = DateTime.UtcNow;
			mainLooper = new Looper ();
			mainThread = new Thread (() => {
				SynchronizationContext.SetSynchronizationContext (SynchronizationContext);
				mainLooper.Run ();
			}) { IsBackground = true, Name = "main" };
			mainLooper.AttachThread (mainThread);
			SynchronizationContext = new LooperSynchronizationContext ();
			mainThread.Start ();
		}

		// ---- the app and its folders ----

		/// <summary>The app's assembly (holds its Resource class and its components); set by Launch.</summary>
		public static Assembly AppAssembly { get; set; }

		/// <summary>The app's private folder (files, cache, databases, shared_prefs); a new folder under the temp
		/// folder unless Launch or the caller sets one.</summary>
		public static string DataDirectory {
			get {
				if (dataDirectory == null) {
					var dir = Path.Combine (Path.GetTempPath (), "android-app-" + Guid.NewGuid ().ToString ("N").Substring (0, 12));
					Directory.CreateDirectory (dir);
					dataDirectory = dir;
				}
				return dataDirectory;
			}
			set => dataDirectory = value;
		}

		/// <summary>The app's res/ folder (layout/, values/, menu/, xml/ ...).</summary>
		public static string ResourcesDirectory { get; set; } = Path.Combine (AppContext.BaseDirectory, "Resources");

		/// <summary>The app's assets/ folder.</summary>
		public static string AssetsDirectory { get; set; } = Path.Combine (AppContext.BaseDirectory, "Assets");

		/// <summary>The running application object (null before Launch).</summary>
		public static Application Application { get; private set; }

		// ---- the main thread ----

		public static Thread MainThread => mainThread;

		public static Looper MainLooper => mainLooper;

		/// <summary>Posts to the main looper (installed as the main thread's SynchronizationContext).</summary>
		public static SynchronizationContext SynchronizationContext { get; }

		public static bool IsMainThread => Thread.CurrentThread == mainThread;

		/// <summary>Runs the action on the main thread after what is already queued.</summary>
		public static void Post (Action action) => mainLooper.Enqueue (new Message { Callback = action }, Now);

		internal static void PostDelayed (Action action, TimeSpan delay) => mainLooper.Enqueue (new Message { Callback = action }, Now + delay);

		/// <summary>Runs the function on the main thread and waits for its result (at once when called on it).</summary>
		public static T Invoke<T> (Func<T> func)
		{
			if (IsMainThread)
				return func ();
			T result = default (T);
			ExceptionDispatchInfo error = null;
			using (var done = new ManualResetEventSlim ()) {
				Post (() => {
					try {
						result = func ();
					} catch (Exception e) {
						error = ExceptionDispatchInfo.Capture (e);
					} finally {
						done.Set ();
					}
				});
				done.Wait ();
			}
			error?.Throw ();
			return result;
		}

		public static void Invoke (Action action) => Invoke<object> (() => { action (); return null; });

		/// <summary>Waits until the main thread has nothing due (delayed posts due more than a second later do not
		/// count), no service or loader works in the background and nothing was posted for a short quiet time.
		/// False if that did not happen within the timeout.</summary>
		public static bool WaitForIdle (TimeSpan timeout)
		{
			var end = DateTime.UtcNow + timeout;
			var quiet = TimeSpan.FromMilliseconds (50);
			while (true) {
				if (mainLooper.IsIdle (quiet) && Volatile.Read (ref backgroundWork) == 0)
					return true;
				if (DateTime.UtcNow >= end)
					return false;
				Thread.Sleep (10);
			}
		}

		/// <summary>Checks the condition on the main thread until it holds; false if it did not within the timeout.</summary>
		public static bool WaitUntil (Func<bool> condition, TimeSpan timeout)
		{
			var end = DateTime.UtcNow + timeout;
			while (true) {
				if (Invoke (condition))
					return true;
				if (DateTime.UtcNow >= end)
					return false;
				Thread.Sleep (20);
			}
		}

		static int backgroundWork;
		internal static void BeginBackgroundWork () => Interlocked.Increment (ref backgroundWork);
		internal static void EndBackgroundWork () => Interlocked.Decrement (ref backgroundWork);

		/// <summary>Exceptions that escaped a message on the main thread or a service's worker (the app would have crashed).</summary>
		public static IReadOnlyList<Exception> Errors {
			get {
				lock (errors)
					return errors.ToList ();
			}
		}

		internal static void ReportError (Exception e)
		{
			lock (errors)
				errors.Add (e);
			Console.Error.WriteLine ("[device] uncaught exception: " + e);
		}

		sealed class LooperSynchronizationContext : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => Device.Post (() => d (state));
			public override void Send (SendOrPostCallback d, object state) => Device.Invoke (() => d (state));
			public override SynchronizationContext CreateCopy () => this;
		}

		// ---- the clock ----

		/// <summary>When the device started, on the device clock.</summary>
		public static DateTime BootTime { get; private set; }

		/// <summary>How far the device clock is ahead of real time.</summary>
		public static TimeSpan ClockOffset {
			get => new TimeSpan (Interlocked.Read (ref clockOffsetTicks));
			set {
				Interlocked.Exchange (ref clockOffsetTicks, value.Ticks);
				mainLooper?.Wake ();
			}
		}
		static long clockOffsetTicks;

		/// <summary>The device's time (UTC).</summary>
		public static DateTime Now => DateTime.UtcNow + ClockOffset;

		/// <summary>Moves the device clock forward; delayed posts that become due run.</summary>
		public static void AdvanceClock (TimeSpan by) => ClockOffset += by;

		/// <summary>Milliseconds since 1970 on the device clock.</summary>
		internal static long CurrentTimeMillis => (long) (Now - DateTime.UnixEpoch).TotalMilliseconds;

		// ---- launching ----

		/// <summary>Starts the app: creates its [Application] class on the main thread, calls OnCreate, then starts
		/// its MainLauncher activity (action MAIN, category LAUNCHER). Returns the application.</summary>
		public static Application Launch (Assembly app, string dataDirectory = null)
		{
			AppAssembly = app ?? throw new ArgumentNullException (nameof (app));
			if (dataDirectory != null) {
				Directory.CreateDirectory (dataDirectory);
				DataDirectory = dataDirectory;
			}
			AppResources.Reload ();
			var application = Invoke (() => {
				Reset ();
				var type = AppTypes.FirstOrDefault (t => typeof (Application).IsAssignableFrom (t) && t.GetCustomAttribute<ApplicationAttribute> () != null)
					?? typeof (Application);
				var a = (Application) CreateComponent (type);
				Application = a;
				Application.Context = a;
				a.Attach (new ContextImpl ());
				a.OnCreate ();
				return a;
			});
			var launcher = AppTypes.FirstOrDefault (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			if (launcher != null) {
				var intent = new Intent (Intent.ActionMain);
				intent.AddCategory (Intent.CategoryLauncher);
				intent.SetComponent (new ComponentName ((Context) application, launcher));
				intent.AddFlags (ActivityFlags.NewTask);
				Invoke (() => application.StartActivity (intent));
			}
			return application;
		}

		/// <summary>Starts what an intent from outside the app names (a link the user opened, a notification):
		/// an activity (in a new task), else a service, else a broadcast.</summary>
		public static void StartIntent (Intent intent)
		{
			Invoke (() => {
				var context = (Context) Application ?? throw new InvalidOperationException ("The app is not launched.");
				if (ResolveComponent (intent, typeof (Activity)) != null) {
					intent.AddFlags (ActivityFlags.NewTask);
					context.StartActivity (intent);
				} else if (ResolveComponent (intent, typeof (Service)) != null)
					context.StartService (intent);
				else
					context.SendBroadcast (intent);
			});
		}

		static Assembly typesOf;
		static List<Type> types;

		/// <summary>The concrete classes of the app's assembly.</summary>
		internal static IEnumerable<Type> AppTypes {
			get {
				var app = AppAssembly;
				if (app == null)
					return Enumerable.Empty<Type> ();
				if (typesOf != app) {
					Type [] all;
					try {
						all = app.GetTypes ();
					} catch (ReflectionTypeLoadException e) {
						all = e.Types.Where (t => t != null).ToArray ();
					}
					types = all.Where (t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters).ToList ();
					typesOf = app;
				}
				return types;
			}
		}

		/// <summary>Makes an app component the way Android does: its default constructor, else the
		/// (IntPtr, JniHandleOwnership) one a Java-created object goes through.</summary>
		internal static object CreateComponent (Type type)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var ctor = type.GetConstructor (flags, null, Type.EmptyTypes, null);
			if (ctor != null)
				return ctor.Invoke (null);
			ctor = type.GetConstructor (flags, null, new [] { typeof (IntPtr), typeof (Android.Runtime.JniHandleOwnership) }, null);
			if (ctor == null)
				throw new Java.Lang.RuntimeException ("Unable to instantiate " + type.FullName + ": no default constructor");
			return ctor.Invoke (new object [] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
		}

		/// <summary>Forgets the previous run's activities, services, receivers, alarms, notifications, dialogs and toasts.</summary>
		static void Reset ()
		{
			foreach (var a in activities.ToList ())
				a.PerformDestroyAll ();
			activities.Clear ();
			foreach (var s in services.ToList ())
				s.PerformDestroy ();
			services.Clear ();
			lock (receivers)
				receivers.Clear ();
			lock (alarms)
				alarms.Clear ();
			lock (notifications)
				notifications.Clear ();
			dialogs.Clear ();
			lock (toasts)
				toasts.Clear ();
			lock (externalIntents)
				externalIntents.Clear ();
			PendingIntent.Forget ();
			SharedPreferencesImpl.Forget ();
		}
	}
}
