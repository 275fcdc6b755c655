// Stand-in for Mono.Android's Android.App.Application: the app's single application object, made by the
// device at launch (Android.Host.Device.Launch).
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	public enum TrimMemory { Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5 }

	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : ContextWrapper
	{
		public Application () : base ((Context) null) { }
		protected Application (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		static Context context;

		/// <summary>The running app's context, set by the device when it creates the application.</summary>
		public static Context Context {
			get => context;
			// Settable in this stub, whereas Xamarin's Application.Context has only a getter.
			set => context = value;
		}

		/// <summary>The main thread's SynchronizationContext (posts to the main looper).</summary>
		public static SynchronizationContext SynchronizationContext => Android.Host.Device.SynchronizationContext;

		public override Context ApplicationContext => this;

		public virtual void OnCreate () { }
		public virtual void OnTerminate () { }
		public virtual void OnLowMemory () { }
		public virtual void OnTrimMemory (TrimMemory level) { }
		public virtual void OnConfigurationChanged (Configuration newConfig) { }

		readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks> ();

		public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
		{
			lock (callbacks)
				callbacks.Add (callback);
		}

		public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
		{
			lock (callbacks)
				callbacks.Remove (callback);
		}

		internal void Dispatch (Action<IActivityLifecycleCallbacks> call)
		{
			IActivityLifecycleCallbacks [] list;
			lock (callbacks)
				list = callbacks.ToArray ();
			foreach (var c in list)
				call (c);
		}

		public interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated (Activity activity, Bundle savedInstanceState);
			void OnActivityDestroyed (Activity activity);
			void OnActivityPaused (Activity activity);
			void OnActivityResumed (Activity activity);
			void OnActivitySaveInstanceState (Activity activity, Bundle outState);
			void OnActivityStarted (Activity activity);
			void OnActivityStopped (Activity activity);
		}
	}
}
