// Stand-in for Mono.Android's Android.Content.Context and Intent (the device's side of an app's context).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		protected Context () { }
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual Context ApplicationContext => Android.App.Application.Context ?? this;
		public virtual string PackageName => ApplicationContext == this ? "app" : ApplicationContext.PackageName;

		/// <summary>Intents this context was asked to start (the device follows them).</summary>
		public virtual void StartActivity (Intent intent) => ApplicationContext?.StartActivity (intent);
	}

	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public class ContextWrapper : Context
	{
		public ContextWrapper (Context baseContext) { BaseContext = baseContext; }
		protected ContextWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Context BaseContext { get; protected set; }
	}

	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionMain = "android.intent.action.MAIN";

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		protected Intent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString ();
		public Dictionary<string, object> ExtrasMap { get; } = new Dictionary<string, object> ();
	}
}

namespace Android.Net
{
	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri (string text) { this.text = text; }
		public static Uri Parse (string text) => text == null ? null : new Uri (text);
		public override string ToString () => text;
	}
}

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Android.Content.ContextWrapper
	{
		public Application () : base ((Android.Content.Context) null) { }
		protected Application (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		static Android.Content.Context context;

		/// <summary>The running app's context, set by the device when it creates the application.</summary>
		public static Android.Content.Context Context {
			get => context;
			set => context = value;
		}

		public override Android.Content.Context ApplicationContext => this;
		public virtual void OnCreate () { }
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Android.Content.ContextWrapper
	{
		public Activity () : base ((Android.Content.Context) null) { }
		protected Activity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
