// Stand-in for the support library's FragmentActivity (hosts the support fragments and moves them with its
// own lifecycle), ActivityCompat, TaskStackBuilder and NotificationCompat.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	[Register ("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
	public class FragmentActivity : Android.App.Activity
	{
		readonly FragmentManagerImpl fragments;
		bool activityCreated;

		public FragmentActivity () { fragments = new FragmentManagerImpl (this, null); }
		protected FragmentActivity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { fragments = new FragmentManagerImpl (this, null); }

		public FragmentManager SupportFragmentManager => fragments;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			fragments.MoveAll (Fragment.Created);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (!activityCreated) {
				activityCreated = true;
				fragments.MoveAll (Fragment.ActivityCreated);
			}
			fragments.ExecutePendingTransactions ();
			fragments.MoveAll (Fragment.Started);
		}

		protected override void OnPostResume ()
		{
			base.OnPostResume ();
			OnResumeFragments ();
		}

		protected virtual void OnResumeFragments ()
		{
			fragments.MoveAll (Fragment.Resumed);
			fragments.ExecutePendingTransactions ();
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			fragments.MoveAll (Fragment.Started);
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			fragments.MoveAll (Fragment.Stopped);
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			fragments.MoveAll (Fragment.Initializing);
		}

		/// <summary>Back pops the fragment back stack first; with nothing to pop the activity finishes.</summary>
		public override void OnBackPressed ()
		{
			if (!fragments.PopBackStackImmediate ())
				base.OnBackPressed ();
		}

		public virtual void OnAttachFragment (Fragment fragment) { }

		/// <summary>Makes the fragments a layout names with &lt;fragment android:name="..."&gt;.</summary>
		public override View OnCreateView (View parent, string name, Context context, IAttributeSet attrs)
		{
			if (name != "fragment")
				return base.OnCreateView (parent, name, context, attrs);
			const string ns = Android.Host.AppResources.AndroidNamespace;
			var className = attrs.GetAttributeValue (ns, "name") ?? attrs.GetAttributeValue (null, "class");
			var id = attrs.GetAttributeResourceValue (ns, "id", 0);
			var tag = attrs.GetAttributeValue (ns, "tag");
			return fragments.InflateFromLayout (className, id, tag, parent, attrs);
		}

		// ---- requests from fragments carry the fragment's index in the upper 16 bits ----

		internal void StartActivityFromFragment (Fragment fragment, Intent intent, int requestCode)
		{
			if (requestCode == -1) {
				StartActivityForResult (intent, -1);
				return;
			}
			if ((requestCode & unchecked ((int) 0xffff0000)) != 0)
				throw new Java.Lang.IllegalArgumentException ("Can only use lower 16 bits for requestCode");
			StartActivityForResult (intent, (fragment.Index << 16) + (requestCode & 0xffff));
		}

		internal void RequestPermissionsFromFragment (Fragment fragment, string [] permissions, int requestCode)
			=> RequestPermissions (permissions, (fragment.Index << 16) + (requestCode & 0xffff));

		internal override void DispatchActivityResult (int requestCode, Result code, Intent data)
		{
			var index = requestCode >> 16;
			if (index == 0)
				base.DispatchActivityResult (requestCode, code, data);
			else
				fragments.FindByIndex (index)?.OnActivityResult (requestCode & 0xffff, code, data);
		}

		internal override void DispatchRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grants)
		{
			var index = requestCode >> 16;
			if (index == 0)
				base.DispatchRequestPermissionsResult (requestCode, permissions, grants);
			else
				fragments.FindByIndex (index)?.OnRequestPermissionsResult (requestCode & 0xffff, permissions, grants);
		}

		internal override bool DispatchCreateOptionsMenu (IMenu menu)
		{
			var show = base.DispatchCreateOptionsMenu (menu);
			return fragments.DispatchCreateOptionsMenu (menu, MenuInflater) | show;
		}

		internal override bool DispatchPrepareOptionsMenu (IMenu menu)
		{
			var show = base.DispatchPrepareOptionsMenu (menu);
			return fragments.DispatchPrepareOptionsMenu (menu) | show;
		}

		internal override bool DispatchOptionsItemSelected (IMenuItem item) => base.DispatchOptionsItemSelected (item) || fragments.DispatchOptionsItemSelected (item);

		public virtual void SupportInvalidateOptionsMenu () => InvalidateOptionsMenu ();
	}

	[Register ("android/support/v4/app/ActivityCompat", DoNotGenerateAcw = true)]
	public class ActivityCompat : Android.Support.V4.Content.ContextCompat
	{
		protected ActivityCompat () { }
		public static void RequestPermissions (Android.App.Activity activity, string [] permissions, int requestCode) => activity.RequestPermissions (permissions, requestCode);
		public static bool ShouldShowRequestPermissionRationale (Android.App.Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale (permission);
		public static void FinishAffinity (Android.App.Activity activity) => activity.FinishAffinity ();
	}

	/// <summary>Starts a stack of activities as a new task: the first clears the task, the others go on top.</summary>
	[Register ("android/support/v4/app/TaskStackBuilder", DoNotGenerateAcw = true)]
	public sealed class TaskStackBuilder : Java.Lang.Object
	{
		readonly Context context;
		readonly List<Intent> intents = new List<Intent> ();

		TaskStackBuilder (Context context) { this.context = context; }

		public static TaskStackBuilder Create (Context context) => new TaskStackBuilder (context);

		public int IntentCount => intents.Count;
		public Intent EditIntentAt (int index) => intents [index];
		public TaskStackBuilder AddNextIntent (Intent nextIntent) { intents.Add (nextIntent); return this; }
		/// <summary>
		/// Only appends the intent here; the support library first adds the intents of the
		/// activity's declared parent chain, then this one.
		/// </summary>
		public TaskStackBuilder AddNextIntentWithParentStack (Intent nextIntent) => AddNextIntent (nextIntent);
		/// <summary>
		/// Adds nothing in this stub; the support library reads the activity's declared parent from
		/// the manifest and adds an intent for each parent up the chain.
		/// </summary>
		public TaskStackBuilder AddParentStack (Android.App.Activity sourceActivity) => this;
		public TaskStackBuilder AddParentStack (Type sourceActivityClass) => this;

		Intent [] Intents ()
		{
			if (intents.Count == 0)
				throw new Java.Lang.IllegalStateException ("No intents added to TaskStackBuilder; cannot startActivities");
			var list = intents.Select (i => new Intent (i)).ToArray ();
			list [0].AddFlags (ActivityFlags.NewTask | ActivityFlags.ClearTask | ActivityFlags.TaskOnHome);
			return list;
		}

		public void StartActivities () => StartActivities (null);
		public void StartActivities (Bundle options) => context.StartActivities (Intents (), options);

		/// <summary>
		/// Wraps only the last intent with PendingIntent.GetActivity, so the pending intent opens
		/// one activity; the support library wraps the whole stack with
		/// PendingIntent.getActivities.
		/// </summary>
		public PendingIntent GetPendingIntent (int requestCode, [GeneratedEnum] PendingIntentFlags flags)
			=> PendingIntent.GetActivity (context, requestCode, Intents ().Last (), flags);
	}

	[Register ("android/support/v4/app/NotificationCompat", DoNotGenerateAcw = true)]
	public class NotificationCompat : Java.Lang.Object
	{
		public const int PriorityMin = -2, PriorityLow = -1, PriorityDefault = 0, PriorityHigh = 1, PriorityMax = 2;
		public const int DefaultSound = 1, DefaultVibrate = 2, DefaultLights = 4, DefaultAll = -1;
		public const int FlagAutoCancel = 16;
		public const string CategoryMessage = "msg", CategoryEvent = "event", CategoryReminder = "reminder";

		[Register ("android/support/v4/app/NotificationCompat$Style", DoNotGenerateAcw = true)]
		public abstract class Style : Java.Lang.Object
		{
			internal abstract void Apply (Notification n);
		}

		[Register ("android/support/v4/app/NotificationCompat$BigTextStyle", DoNotGenerateAcw = true)]
		public class BigTextStyle : Style
		{
			Java.Lang.ICharSequence bigText, title, summary;
			public BigTextStyle () { }
			public BigTextStyle (Builder builder) { builder.SetStyle (this); }
			public BigTextStyle BigText (Java.Lang.ICharSequence cs) { bigText = cs; return this; }
			public BigTextStyle BigText (string s) => BigText (s == null ? null : new Java.Lang.String (s));
			public BigTextStyle SetBigContentTitle (string s) { title = s == null ? null : new Java.Lang.String (s); return this; }
			public BigTextStyle SetSummaryText (string s) { summary = s == null ? null : new Java.Lang.String (s); return this; }
			/// <summary>
			/// The big content title is written over the ordinary content title (ExtraTitle), and
			/// the summary goes into ExtraSubText; the support library keeps them apart, under the
			/// big-title and summary-text extras.
			/// </summary>
			internal override void Apply (Notification n)
			{
				if (bigText != null)
					n.Extras.PutCharSequence (Notification.ExtraBigText, bigText);
				if (title != null)
					n.Extras.PutCharSequence (Notification.ExtraTitle, title);
				if (summary != null)
					n.Extras.PutCharSequence (Notification.ExtraSubText, summary);
			}
		}

		/// <summary>Builds an Android.App.Notification with what it is given.</summary>
		[Register ("android/support/v4/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification ();
			Style style;

			public Builder (Context context) { Context = context; }
			protected Builder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public Context Context { get; }

			static Java.Lang.ICharSequence Text (string s) => s == null ? null : new Java.Lang.String (s);

			public Builder SetContentTitle (Java.Lang.ICharSequence title) { n.Extras.PutCharSequence (Notification.ExtraTitle, title); return this; }
			public Builder SetContentTitle (string title) => SetContentTitle (Text (title));
			public Builder SetContentText (Java.Lang.ICharSequence text) { n.Extras.PutCharSequence (Notification.ExtraText, text); return this; }
			public Builder SetContentText (string text) => SetContentText (Text (text));
			public Builder SetSubText (string text) { n.Extras.PutCharSequence (Notification.ExtraSubText, Text (text)); return this; }
			public Builder SetTicker (Java.Lang.ICharSequence text) { n.TickerText = text; return this; }
			public Builder SetTicker (string text) => SetTicker (Text (text));
			public Builder SetSmallIcon (int icon) { n.Icon = icon; return this; }
			public Builder SetLargeIcon (Android.Graphics.Bitmap icon) { n.LargeIcon = icon; return this; }
			public Builder SetContentIntent (PendingIntent intent) { n.ContentIntent = intent; return this; }
			public Builder SetDeleteIntent (PendingIntent intent) { n.DeleteIntent = intent; return this; }
			public Builder SetAutoCancel (bool autoCancel) => Flag (NotificationFlags.AutoCancel, autoCancel);
			public Builder SetOngoing (bool ongoing) => Flag (NotificationFlags.OngoingEvent, ongoing);
			public Builder SetOnlyAlertOnce (bool onlyAlertOnce) => Flag (NotificationFlags.OnlyAlertOnce, onlyAlertOnce);
			public Builder SetPriority (int priority) { n.Priority = priority; return this; }
			public Builder SetNumber (int number) { n.Number = number; return this; }
			public Builder SetWhen (long when) { n.When = when; return this; }
			/// <summary>
			/// SetShowWhen here, and SetColor below, ignore their argument; the support library
			/// stores both values on the notification.
			/// </summary>
			public Builder SetShowWhen (bool show) => this;
			public Builder SetVibrate (long [] pattern) { n.Vibrate = pattern; return this; }
			public Builder SetLights (int argb, int onMs, int offMs) { n.LedARGB = argb; n.LedOnMS = onMs; n.LedOffMS = offMs; return Flag (NotificationFlags.ShowLights, onMs != 0 && offMs != 0); }
			public Builder SetSound (Android.Net.Uri sound) { n.Sound = sound; return this; }
			public Builder SetDefaults (int defaults) { n.Defaults = (NotificationDefaults) defaults; return this; }
			public Builder SetCategory (string category) { n.Category = category; return this; }
			public Builder SetGroup (string group) { n.Group = group; return this; }
			public Builder SetGroupSummary (bool summary) => Flag (NotificationFlags.GroupSummary, summary);
			public Builder SetColor (int argb) => this;
			public Builder SetStyle (Style style) { this.style = style; return this; }

			Builder Flag (NotificationFlags flag, bool on)
			{
				n.Flags = on ? n.Flags | flag : n.Flags & ~flag;
				return this;
			}

			public Notification Build ()
			{
				style?.Apply (n);
				return n;
			}
		}
	}
}
