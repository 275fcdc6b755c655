/*
 * Android application object that, on process start, initializes a shared setup singleton with the
 * application context, then registers a handler for activity lifecycle events.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.OS;
using Events.Android.MVX;
using Events.Android.App;

namespace Events.Android
{
	[Application]
	sealed class BravodorApp : Application
	{
		/// <summary>
		/// The Android runtime uses this JNI-handle constructor to wrap the Java-side application
		/// object.
		/// </summary>
		public BravodorApp (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public override void OnCreate ()
		{
			base.OnCreate ();
			AndroidSetupSingleton.Initialize (ApplicationContext);  
			RegisterActivityLifecycleCallbacks (new ActivityLifecycleCallbacks (this));
		}
	}
}
