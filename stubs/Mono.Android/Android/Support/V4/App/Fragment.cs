// Stand-in for the support library's Android.Support.V4.App.Fragment and DialogFragment: a fragment's
// lifecycle is driven by its FragmentManager (FragmentManager.cs), its view goes into its container.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	[Register ("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
	public class Fragment : Java.Lang.Object
	{
		internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Stopped = 3, Started = 4, Resumed = 5;

		internal int State = Initializing;
		internal int Index = -1;
		internal int ContainerId;
		internal bool FromLayout, Removing, InLayout;
		internal FragmentManagerImpl Manager;
		internal FragmentManagerImpl Child;
		internal Fragment Parent;
		internal FragmentActivity HostActivity;
		internal ViewGroup Container;
		internal Bundle SavedInstance;
		bool hidden, detached, hasMenu, menuVisible = true;
		Bundle arguments;

		public Fragment () { }
		protected Fragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>Makes a fragment from its class name (Java name or CLR full name) with its default constructor.</summary>
		public static Fragment Instantiate (Context context, string fname) => Instantiate (context, fname, null);

		public static Fragment Instantiate (Context context, string fname, Bundle args)
		{
			var type = FindType (fname) ?? throw new InstantiationException ("Unable to instantiate fragment " + fname + ": make sure class name exists, is public, and has an empty constructor that is public");
			var f = (Fragment) Device.CreateComponent (type);
			if (args != null)
				f.Arguments = args;
			return f;
		}

		/// <summary>
		/// This searches every loaded assembly for a concrete Fragment type that matches the given
		/// name by its Register name (slashes as dots), its full name in any case, or its
		/// lowercased namespace plus type name. The library loads the class by name instead.
		/// </summary>
		internal static Type FindType (string name)
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type [] types;
				try {
					types = asm.GetTypes ();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (var t in types)
					if (typeof (Fragment).IsAssignableFrom (t) && !t.IsAbstract
						&& (t.GetCustomAttribute<RegisterAttribute> (false)?.Name.Replace ('/', '.') == name || string.Equals (t.FullName, name, StringComparison.OrdinalIgnoreCase)
							|| (t.Namespace ?? "").ToLowerInvariant () + "." + t.Name == name))
						return t;
			}
			return null;
		}

		[Register ("android/support/v4/app/Fragment$InstantiationException", DoNotGenerateAcw = true)]
		public class InstantiationException : Java.Lang.RuntimeException
		{
			public InstantiationException (string message) : base (message) { }
		}

		/// <summary>
		/// SavedState exports no CREATOR here, so Parcel.Marshal hands over this same object
		/// instead of a rebuilt copy; the library's SavedState has a CREATOR.
		/// </summary>
		[Register ("android/support/v4/app/Fragment$SavedState", DoNotGenerateAcw = true)]
		public class SavedState : Java.Lang.Object, IParcelable
		{
			internal Bundle State;
			public int DescribeContents () => 0;
			public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) => dest.WriteBundle (State);
		}

		public Bundle Arguments {
			get => arguments;
			set {
				if (Index >= 0 && IsStateSaved)
					throw new Java.Lang.IllegalStateException ("Fragment already active");
				arguments = value;
			}
		}

		/// <summary>
		/// This is always false here, so setting Arguments never throws; the library throws once an
		/// added fragment's state has been saved.
		/// </summary>
		bool IsStateSaved => false;

		public FragmentActivity Activity => HostActivity;
		public Context Context => HostActivity;
		public Java.Lang.Object Host => HostActivity;
		public Android.Content.Res.Resources Resources => (HostActivity ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to Activity")).Resources;
		public FragmentManager FragmentManager => Manager;
		public FragmentManager ChildFragmentManager {
			get {
				if (Child == null) {
					Child = new FragmentManagerImpl (HostActivity, this);
					Child.MoveAll (Math.Min (State, Resumed));
				}
				return Child;
			}
		}
		public Fragment ParentFragment => Parent;
		public int Id { get; internal set; }
		public string Tag { get; internal set; }
		public View View { get; internal set; }
		public bool IsAdded => HostActivity != null && Manager != null && Manager.Added.Contains (this);
		public bool IsDetached => detached;
		public bool IsHidden => hidden;
		public bool IsRemoving => Removing;
		public bool IsInLayout => InLayout;
		public bool IsResumed => State == Resumed;
		public bool IsVisible => IsAdded && !IsHidden && View != null && View.WindowToken != null && View.Visibility == ViewStates.Visible;
		public bool RetainInstance { get; set; }
		public bool HasOptionsMenu => hasMenu;
		public bool IsMenuVisible => menuVisible;
		public virtual bool UserVisibleHint { get; set; } = true;
		public Fragment TargetFragment { get; private set; }
		public int TargetRequestCode { get; private set; }

		internal bool Hidden { get => hidden; set => hidden = value; }
		internal bool Detached { get => detached; set => detached = value; }

		public void SetHasOptionsMenu (bool hasMenu)
		{
			this.hasMenu = hasMenu;
			if (IsAdded && !hidden)
				HostActivity?.InvalidateOptionsMenu ();
		}

		/// <summary>
		/// Only the flag is set here; the library also invalidates the options menu when the
		/// fragment has a menu, is added and is not hidden.
		/// </summary>
		public virtual void SetMenuVisibility (bool menuVisible) => this.menuVisible = menuVisible;
		public void SetTargetFragment (Fragment fragment, int requestCode) { TargetFragment = fragment; TargetRequestCode = requestCode; }

		public string GetString (int resId) => Resources.GetString (resId);
		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId, formatArgs);
		public string GetText (int resId) => Resources.GetText (resId);

		/// <summary>The inflater the fragment's views are made with (its activity's).</summary>
		public virtual LayoutInflater OnGetLayoutInflater (Bundle savedInstanceState) => LayoutInflater.From (HostActivity);
		public LayoutInflater LayoutInflater => OnGetLayoutInflater (null);

		// ---- lifecycle (overridden by apps) ----

		public virtual void OnAttach (Context context) => OnAttach (context as Android.App.Activity);
		[Obsolete]
		public virtual void OnAttach (Android.App.Activity activity) { }
		public virtual void OnInflate (Context context, IAttributeSet attrs, Bundle savedInstanceState) { }
		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated (Bundle savedInstanceState) { }
		public virtual void OnViewStateRestored (Bundle savedInstanceState) { }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnDetach () { }
		public virtual void OnSaveInstanceState (Bundle outState) { }
		public virtual void OnHiddenChanged (bool hidden) { }
		public virtual void OnLowMemory () { }
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnAttachFragment (Fragment childFragment) { }
		public virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) { }
		public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }
		public virtual void OnPrepareOptionsMenu (IMenu menu) { }
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void OnDestroyOptionsMenu () { }

		// ---- actions ----

		FragmentActivity Attached => HostActivity ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to Activity");

		public void StartActivity (Intent intent) => Attached.StartActivity (intent);
		public void StartActivity (Intent intent, Bundle options) => Attached.StartActivity (intent, options);
		public void StartActivityForResult (Intent intent, int requestCode) => Attached.StartActivityFromFragment (this, intent, requestCode);
		public void RequestPermissions (string [] permissions, int requestCode) => Attached.RequestPermissionsFromFragment (this, permissions, requestCode);
		/// <summary>
		/// This always returns false here; the library asks the host activity.
		/// </summary>
		public bool ShouldShowRequestPermissionRationale (string permission) => false;

		public override string ToString () => GetType ().Name + "{" + (Index >= 0 ? "#" + Index : "") + (Id != 0 ? " id=0x" + Id.ToString ("x") : "") + (Tag != null ? " " + Tag : "") + "}";
	}

	[Register ("android/support/v4/app/DialogFragment", DoNotGenerateAcw = true)]
	public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
	{
		public const int StyleNormal = 0, StyleNoTitle = 1, StyleNoFrame = 2, StyleNoInput = 3;

		bool cancelable = true, dismissed = true, shownByMe, viewDestroyed;
		int theme;

		public DialogFragment () { }
		protected DialogFragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Dialog Dialog { get; private set; }
		public bool ShowsDialog { get; set; } = true;
		public int Theme => theme;
		public bool Cancelable {
			get => cancelable;
			set {
				cancelable = value;
				Dialog?.SetCancelable (value);
			}
		}

		/// <summary>
		/// The style is ignored and only the theme is kept; the library also uses the style, for
		/// example dropping the dialog's title for StyleNoTitle.
		/// </summary>
		public void SetStyle (int style, int theme) => this.theme = theme;

		public void Show (FragmentManager manager, string tag)
		{
			dismissed = false;
			shownByMe = true;
			manager.BeginTransaction ().Add (this, tag).Commit ();
		}

		public int Show (FragmentTransaction transaction, string tag)
		{
			dismissed = false;
			shownByMe = true;
			transaction.Add (this, tag);
			return transaction.Commit ();
		}

		public virtual void Dismiss () => DismissInternal (false);
		public virtual void DismissAllowingStateLoss () => DismissInternal (true);

		void DismissInternal (bool allowStateLoss)
		{
			if (dismissed)
				return;
			dismissed = true;
			shownByMe = false;
			if (Dialog != null)
				Dialog.Dismiss ();
			viewDestroyed = true;
			// The removal is always committed allowing state loss here, so Dismiss and
			// DismissAllowingStateLoss act alike; the library uses a plain commit for Dismiss.
			if (Manager != null && Manager.Added.Contains (this))
				Manager.BeginTransaction ().Remove (this).CommitAllowingStateLoss ();
		}

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new Dialog (Activity, theme);

		public virtual void OnCancel (IDialogInterface dialog) { }

		public virtual void OnDismiss (IDialogInterface dialog)
		{
			if (!viewDestroyed)
				DismissInternal (true);
		}

		public override void OnAttach (Context context)
		{
			base.OnAttach (context);
			if (!shownByMe)
				dismissed = false;
		}

		public override LayoutInflater OnGetLayoutInflater (Bundle savedInstanceState)
		{
			ShowsDialog = ShowsDialog && ContainerId == 0;
			if (!ShowsDialog)
				return base.OnGetLayoutInflater (savedInstanceState);
			if (Dialog == null)
				Dialog = OnCreateDialog (savedInstanceState);
			return Dialog != null ? LayoutInflater.From (Dialog.Context) : base.OnGetLayoutInflater (savedInstanceState);
		}

		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
			if (!ShowsDialog || Dialog == null)
				return;
			if (View != null) {
				if (View.Parent != null)
					throw new Java.Lang.IllegalStateException ("DialogFragment can not be attached to a container view");
				Dialog.SetContentView (View);
			}
			Dialog.OwnerActivity = Activity;
			Dialog.SetCancelable (cancelable);
			Dialog.SetOnCancelListener (this);
			Dialog.SetOnDismissListener (this);
		}

		public override void OnStart ()
		{
			base.OnStart ();
			if (Dialog != null) {
				viewDestroyed = false;
				Dialog.Show ();
			}
		}

		public override void OnStop ()
		{
			base.OnStop ();
			Dialog?.Hide ();
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			if (Dialog != null) {
				viewDestroyed = true;
				Dialog.Dismiss ();
				Dialog = null;
			}
		}
	}
}
