// Stand-in for Mono.Android's Android.App.Activity: a screen with its window and options menu. The device's
// activity manager (Android.Host.Device) makes it and drives its lifecycle on the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : ContextThemeWrapper, Window.ICallback, LayoutInflater.IFactory2
	{
		public Activity () { }
		protected Activity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		internal enum LifecycleState { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

		internal LifecycleState State;
		internal ActivityAttribute Info;
		internal Activity ResultTo;
		internal int RequestCode = -1;
		internal readonly List<(int Request, Result Code, Intent Data)> PendingResults = new List<(int, Result, Intent)> ();
		internal Bundle SavedState;
		bool finishing;
		Result resultCode = Result.Canceled;
		Intent resultData;
		Window window;
		MenuInflater menuInflater;
		SimpleMenu optionsMenu;
		ActivityLoaderManager loaderManager;
		Java.Lang.ICharSequence title;

		/// <summary>Called by the device once, before OnCreate.</summary>
		internal void Attach (Context baseContext, Intent intent, ActivityAttribute info, Activity resultTo, int requestCode)
		{
			Attach (baseContext);
			Intent = intent;
			Info = info;
			ResultTo = resultTo;
			RequestCode = requestCode;
			window = new Window (this) { Callback = this };
			if (info?.WindowSoftInputMode != null && info.WindowSoftInputMode != 0)
				window.SetSoftInputMode (info.WindowSoftInputMode);
			var theme = AppResources.ResolveReference (info?.Theme);
			if (theme != 0)
				SetTheme (theme);
			var label = info?.Label ?? Device.AppTypes.Select (t => t.GetCustomAttribute<ApplicationAttribute> ()).FirstOrDefault (a => a != null)?.Label;
			if (label != null)
				title = new Java.Lang.String (AppResources.Resolve (label));
			if (info != null && info.ScreenOrientation != ScreenOrientation.Unspecified)
				RequestedOrientation = info.ScreenOrientation;
		}

		public virtual Intent Intent { get; set; }
		public Application Application => Device.Application;
		public Window Window => window;
		public IWindowManager WindowManager => window?.WindowManager;
		public virtual LayoutInflater LayoutInflater => window.LayoutInflater;
		public virtual MenuInflater MenuInflater => menuInflater ?? (menuInflater = new MenuInflater (this));
		public ComponentName ComponentName => new ComponentName (this, GetType ());
		public string LocalClassName => GetType ().Name;
		public bool IsFinishing => finishing;
		public bool IsDestroyed => State == LifecycleState.Destroyed;
		/// <summary>
		/// Always false in this stub. On Android it is true while the activity is being destroyed
		/// so that it can be recreated for a configuration change.
		/// </summary>
		public bool IsChangingConfigurations => false;
		public bool IsTaskRoot => Device.IsTaskRoot (this);
		/// <summary>
		/// Fixed at 1 here. Android returns the id of the task the activity actually runs in.
		/// </summary>
		public int TaskId => 1;
		public Activity Parent => null;
		public ComponentName CallingActivity => RequestCode >= 0 ? ResultTo?.ComponentName : null;
		public string CallingPackage => RequestCode >= 0 && ResultTo != null ? PackageName : null;
		public View CurrentFocus => window?.CurrentFocus;
		public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
		/// <summary>
		/// Tied to the Resumed state here. Android reports whether the activity's window really
		/// holds focus, and a resumed activity can lose that focus to a dialog.
		/// </summary>
		public bool HasWindowFocus => State == LifecycleState.Resumed;
		/// <summary>The framework fragment manager: this app adds no framework fragments to it.</summary>
		public FragmentManager FragmentManager { get; } = new FragmentManager ();

		public LoaderManager LoaderManager {
			get {
				if (loaderManager == null) {
					loaderManager = new ActivityLoaderManager ();
					if (State == LifecycleState.Started || State == LifecycleState.Resumed || State == LifecycleState.Paused)
						loaderManager.Start ();
				}
				return loaderManager;
			}
		}

		// ---- title ----

		public Java.Lang.ICharSequence TitleFormatted {
			get => title;
			set => SetTitle (value);
		}

		public string Title {
			get => title?.ToString ();
			set => SetTitle (value == null ? null : new Java.Lang.String (value));
		}

		public void SetTitle (int titleId) => Title = GetString (titleId);

		void SetTitle (Java.Lang.ICharSequence value)
		{
			title = value;
			window?.SetTitle (value);
			OnTitleChanged (value, Android.Graphics.Color.Black);
		}

		protected virtual void OnTitleChanged (Java.Lang.ICharSequence title, Android.Graphics.Color color) { }

		// ---- lifecycle (overridden by apps) ----

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual void OnCreate (Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate (savedInstanceState);
		protected virtual void OnPostCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnRestart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPostResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnSaveInstanceState (Bundle outState) { }
		protected virtual void OnRestoreInstanceState (Bundle savedInstanceState) { }
		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
		protected virtual void OnUserLeaveHint () { }
		public virtual void OnLowMemory () { }
		public virtual void OnTrimMemory (TrimMemory level) { }
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnWindowFocusChanged (bool hasFocus) { }
		public virtual void OnAttachedToWindow () { }
		public virtual void OnDetachedFromWindow () { }
		public virtual void OnContentChanged () { }
		public virtual void OnWindowAttributesChanged (WindowManagerLayoutParams @params) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) { }

		/// <summary>Back: by default the activity finishes.</summary>
		public virtual void OnBackPressed () => Finish ();

		/// <summary>
		/// Back runs OnBackPressed on key down here. Android's Activity only starts tracking Back
		/// on key down and calls OnBackPressed from OnKeyUp, which this stub leaves returning
		/// false.
		/// </summary>
		public virtual bool OnKeyDown ([GeneratedEnum] Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back) {
				OnBackPressed ();
				return true;
			}
			return false;
		}

		public virtual bool OnKeyUp ([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;

		/// <summary>The activity is its windows' inflater's private factory (Android's &lt;fragment&gt; hook); none here.</summary>
		public virtual View OnCreateView (View parent, string name, Context context, Android.Util.IAttributeSet attrs) => OnCreateView (name, context, attrs);
		public virtual View OnCreateView (string name, Context context, Android.Util.IAttributeSet attrs) => null;

		/// <summary>
		/// Unlike Android's Activity, this never calls OnUserInteraction for a down event before
		/// dispatching the touch.
		/// </summary>
		public virtual bool DispatchTouchEvent (MotionEvent ev) => window.DecorView.DispatchTouchEvent (ev) || OnTouchEvent (ev);
		public virtual bool OnTouchEvent (MotionEvent e) => false;
		public virtual void OnUserInteraction () { }

		// ---- driven by the device ----

		internal void PerformCreate (Bundle savedInstanceState)
		{
			State = LifecycleState.Created;
			OnCreate (savedInstanceState);
			Application?.Dispatch (c => c.OnActivityCreated (this, savedInstanceState));
		}

		internal void PerformStart ()
		{
			OnStart ();
			State = LifecycleState.Started;
			loaderManager?.Start ();
			Application?.Dispatch (c => c.OnActivityStarted (this));
		}

		internal void PerformPostCreate (Bundle savedInstanceState)
		{
			if (savedInstanceState != null)
				OnRestoreInstanceState (savedInstanceState);
			OnPostCreate (savedInstanceState);
		}

		internal void PerformRestart () => OnRestart ();

		internal void PerformNewIntent (Intent intent) => OnNewIntent (intent);

		internal void PerformResume ()
		{
			foreach (var r in PendingResults.ToList ()) {
				PendingResults.Remove (r);
				DispatchActivityResult (r.Request, r.Code, r.Data);
			}
			OnResume ();
			State = LifecycleState.Resumed;
			Application?.Dispatch (c => c.OnActivityResumed (this));
			OnPostResume ();
			window.Attach ();
			OnWindowFocusChanged (true);
		}

		internal virtual void DispatchActivityResult (int requestCode, Result code, Intent data) => OnActivityResult (requestCode, code, data);

		internal void PerformPause ()
		{
			if (!finishing)
				OnUserLeaveHint ();
			OnPause ();
			State = LifecycleState.Paused;
			Application?.Dispatch (c => c.OnActivityPaused (this));
			OnWindowFocusChanged (false);
		}

		internal void PerformStop ()
		{
			if (!finishing) {
				SavedState = new Bundle ();
				OnSaveInstanceState (SavedState);
				Application?.Dispatch (c => c.OnActivitySaveInstanceState (this, SavedState));
			}
			OnStop ();
			loaderManager?.Stop ();
			State = LifecycleState.Stopped;
			Application?.Dispatch (c => c.OnActivityStopped (this));
		}

		internal void PerformDestroy ()
		{
			foreach (var d in Device.Dialogs.Where (d => d.OwnerActivity == this).ToList ())
				d.DismissNow ();
			OnDestroy ();
			loaderManager?.Destroy ();
			State = LifecycleState.Destroyed;
			window.Detach ();
			Application?.Dispatch (c => c.OnActivityDestroyed (this));
		}

		/// <summary>Brings the activity down from whatever state it is in, at once.</summary>
		internal void PerformDestroyAll ()
		{
			finishing = true;
			if (State == LifecycleState.Resumed)
				PerformPause ();
			if (State == LifecycleState.Started || State == LifecycleState.Paused)
				PerformStop ();
			if (State != LifecycleState.Destroyed && State != LifecycleState.Initialized)
				PerformDestroy ();
		}

		// ---- content ----

		public virtual void SetContentView (int layoutResID) => window.SetContentView (layoutResID);
		public virtual void SetContentView (View view) => window.SetContentView (view);
		public virtual void SetContentView (View view, ViewGroup.LayoutParams @params) => window.SetContentView (view, @params);
		public virtual void AddContentView (View view, ViewGroup.LayoutParams @params) => window.AddContentView (view, @params);
		public virtual View FindViewById (int id) => window.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);
		public bool RequestWindowFeature (WindowFeatures featureId) => window.RequestFeature (featureId);
		/// <summary>
		/// Empty here, so no transition is recorded. On Android it sets the enter and exit
		/// animations for the next switch between activities.
		/// </summary>
		public void OverridePendingTransition (int enterAnim, int exitAnim) { }

		// ---- options menu ----

		/// <summary>The options menu, made on first need through OnCreateOptionsMenu and OnPrepareOptionsMenu;
		/// performing an item calls OnOptionsItemSelected. Null when the activity shows no menu.</summary>
		public IMenu OptionsMenu {
			get {
				if (optionsMenu == null) {
					var menu = new SimpleMenu (this) { ItemSelected = DispatchOptionsItemSelected };
					if (!DispatchCreateOptionsMenu (menu))
						return null;
					optionsMenu = menu;
				}
				return DispatchPrepareOptionsMenu (optionsMenu) ? optionsMenu : null;
			}
		}

		internal virtual bool DispatchCreateOptionsMenu (IMenu menu) => OnCreateOptionsMenu (menu);
		internal virtual bool DispatchPrepareOptionsMenu (IMenu menu) => OnPrepareOptionsMenu (menu);
		internal virtual bool DispatchOptionsItemSelected (IMenuItem item) => OnOptionsItemSelected (item);

		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;
		public virtual bool OnPrepareOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void InvalidateOptionsMenu () => optionsMenu = null;

		// ---- navigation ----

		internal void MarkFinishing () => finishing = true;

		public virtual void Finish ()
		{
			if (finishing)
				return;
			finishing = true;
			Device.FinishActivity (this);
		}

		public virtual void FinishAffinity () => Device.FinishTask (this);
		public virtual void FinishAndRemoveTask () => Device.FinishTask (this);
		/// <summary>
		/// Always returns false and moves nothing. Android moves the task to the back of the
		/// activity stack and returns true when it does so.
		/// </summary>
		public virtual bool MoveTaskToBack (bool nonRoot) => false;

		public override void StartActivity (Intent intent, Bundle options) => StartActivityForResult (intent, -1, options);

		public virtual void StartActivityForResult (Intent intent, int requestCode) => StartActivityForResult (intent, requestCode, null);

		/// <summary>
		/// The options bundle is ignored here, whereas Android applies it to the launch.
		/// </summary>
		public virtual void StartActivityForResult (Intent intent, int requestCode, Bundle options) => Device.StartActivity (this, intent, requestCode, this);

		public void SetResult ([GeneratedEnum] Result resultCode) => SetResult (resultCode, null);

		public void SetResult ([GeneratedEnum] Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			resultData = data;
		}

		internal (Result Code, Intent Data) ResultValue => (resultCode, resultData);

		public void RunOnUiThread (Action action)
		{
			if (Device.IsMainThread)
				action ();
			else
				Device.Post (action);
		}

		public void RunOnUiThread (Java.Lang.IRunnable action) => RunOnUiThread (action.Run);

		// ---- permissions (every permission is granted on this device) ----

		public void RequestPermissions (string [] permissions, int requestCode)
		{
			// No prompt is shown. Each result is the permission's current CheckSelfPermission
			// value, delivered later through Device.Post. Android instead asks the user and
			// reports their answers.
			var grants = permissions.Select (p => CheckSelfPermission (p)).ToArray ();
			Device.Post (() => DispatchRequestPermissionsResult (requestCode, permissions, grants));
		}

		internal virtual void DispatchRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grants)
			=> OnRequestPermissionsResult (requestCode, permissions, grants);

		/// <summary>
		/// Always false here. Android returns true once the user has denied the permission without
		/// choosing not to be asked again.
		/// </summary>
		public virtual bool ShouldShowRequestPermissionRationale (string permission) => false;

		public ISharedPreferences GetPreferences (FileCreationMode mode) => GetSharedPreferences (LocalClassName, mode);
	}
}
