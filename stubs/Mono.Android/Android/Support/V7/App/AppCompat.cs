// Stand-in for the support library's Android.Support.V7.App: AppCompatActivity with its action bar (the
// window's own, or a Toolbar given with SetSupportActionBar: title shown on it, its navigation button
// is the Home item), and AlertDialog.
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V7.App
{
	using Toolbar = Android.Support.V7.Widget.Toolbar;

	[Register ("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
		ActionBar actionBar;

		public AppCompatActivity () { }
		protected AppCompatActivity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public ActionBar SupportActionBar => actionBar ?? (actionBar = Window.HasFeature (WindowFeatures.NoTitle) ? null : new ActionBar (this, null));

		public void SetSupportActionBar (Toolbar toolbar)
		{
			actionBar = toolbar == null ? null : new ActionBar (this, toolbar);
			if (toolbar != null)
				toolbar.NavigationClick += (s, e) => {
					if (actionBar?.HomeAsUp == true)
						DispatchOptionsItemSelected (new SimpleMenu (this).Add (0, Android.Resource.Id.Home, 0, new Java.Lang.String ("home")));
				};
		}

		public bool SupportRequestWindowFeature (int featureId) => RequestWindowFeature ((WindowFeatures) featureId);
		/// <summary>
		/// This always returns false in this stub. The support library's version navigates to the
		/// parent activity when one is declared, and then returns true.
		/// </summary>
		public virtual bool OnSupportNavigateUp () => false;

		protected override void OnTitleChanged (Java.Lang.ICharSequence title, Android.Graphics.Color color)
		{
			base.OnTitleChanged (title, color);
			actionBar?.SetWindowTitle (title);
		}
	}

	[Register ("android/support/v7/app/ActionBar", DoNotGenerateAcw = true)]
	public class ActionBar : Java.Lang.Object
	{
		public const int DisplayUseLogo = 1, DisplayShowHome = 2, DisplayHomeAsUp = 4, DisplayShowTitle = 8, DisplayShowCustom = 16;

		readonly Android.App.Activity activity;
		readonly Toolbar toolbar;
		Java.Lang.ICharSequence title;
		bool showTitle = true;

		internal ActionBar (Android.App.Activity activity, Toolbar toolbar)
		{
			this.activity = activity;
			this.toolbar = toolbar;
			SetWindowTitle (activity.TitleFormatted);
		}
		protected ActionBar (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		internal bool HomeAsUp { get; private set; }
		public int DisplayOptions { get; private set; } = DisplayShowTitle | DisplayShowHome;
		public bool IsShowing { get; private set; } = true;
		public Android.Views.View CustomView { get; private set; }
		public Drawable HomeAsUpIndicator { get; private set; }
		public Drawable Background { get; private set; }
		public float Elevation { get; set; }

		public Java.Lang.ICharSequence TitleFormatted {
			get => title;
			set {
				title = value;
				if (toolbar != null)
					toolbar.TitleFormatted = showTitle ? value : null;
			}
		}
		public string Title {
			get => title?.ToString ();
			set => TitleFormatted = value == null ? null : new Java.Lang.String (value);
		}
		public void SetTitle (int resId) => Title = activity.GetString (resId);
		public string Subtitle {
			get => toolbar?.Subtitle;
			set { if (toolbar != null) toolbar.Subtitle = value; }
		}

		internal void SetWindowTitle (Java.Lang.ICharSequence windowTitle) => TitleFormatted = windowTitle;

		void Option (int flag, bool on) => DisplayOptions = on ? DisplayOptions | flag : DisplayOptions & ~flag;

		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp)
		{
			HomeAsUp = showHomeAsUp;
			Option (DisplayHomeAsUp, showHomeAsUp);
		}
		public void SetDisplayShowTitleEnabled (bool show)
		{
			showTitle = show;
			Option (DisplayShowTitle, show);
			TitleFormatted = title;
		}
		public void SetDisplayShowCustomEnabled (bool show) => Option (DisplayShowCustom, show);
		public void SetDisplayShowHomeEnabled (bool show) => Option (DisplayShowHome, show);
		public void SetHomeButtonEnabled (bool enabled) { }
		public void SetHomeAsUpIndicator (int resId) => HomeAsUpIndicator = activity.GetDrawable (resId);
		public void SetHomeAsUpIndicator (Drawable indicator) => HomeAsUpIndicator = indicator;
		public void SetBackgroundDrawable (Drawable d) => Background = d;
		public void SetCustomView (Android.Views.View view) => CustomView = view;
		public void SetCustomView (int resId) => CustomView = LayoutInflater.From (activity).Inflate (resId, null);

		public void Hide ()
		{
			IsShowing = false;
			if (toolbar != null)
				toolbar.Visibility = ViewStates.Gone;
		}

		public void Show ()
		{
			IsShowing = true;
			if (toolbar != null)
				toolbar.Visibility = ViewStates.Visible;
		}
	}

	[Register ("android/support/v7/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Android.App.AlertDialog
	{
		protected AlertDialog (Context context) : base (context) { }
		protected AlertDialog (Context context, int themeResId) : base (context, themeResId) { }
		protected AlertDialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		[Register ("android/support/v7/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public new class Builder : Android.App.AlertDialog.Builder
		{
			public Builder (Context context) : base (context) { }
			public Builder (Context context, int themeResId) : base (context, themeResId) { }
			protected Builder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}
	}
}
