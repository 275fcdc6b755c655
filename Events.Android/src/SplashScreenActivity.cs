/*
 * Launcher activity that shows the splash screen and routes each incoming intent. A push message
 * in the extras is shown in the app, local-notification extras go to LocalNotificationReceiver,
 * and a link URI goes to DeepLinkReceiver; anything else falls through to the normal MvvmCross
 * first navigation. The static ShowMessage and PendingNotification helpers build the intents that
 * carry a push message back to this activity. Because the activity is SingleTask, a relaunch
 * arrives through OnNewIntent, and the activity finishes right after handing off work.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Events.Android.Navigation;
using Events.Android.Services.PushNotifications;
using Events.Android.Utils;
using Events.Android.Utils.DeepLinking;
using Events.Android.Utils.LocalNotifications;
using MvvmCross.Droid.Views;

using MvxTrace = MvvmCross.Platform.Platform.MvxTrace;

namespace Events.Android
{
	// The intent filters accept view links on the app scheme with path prefix /startup, and http
	// or https meeting links on three hosts; all of them reach TriggerFirstNavigate through the
	// intent's data string.
	[Register("events.android.SplashScreenActivity")]
	[Activity(
		Label = "@string/apptitle",
		Theme = "@style/Theme.Bravodor.FullScreen",
		MainLauncher = true,
		Icon = "@drawable/ic_launcher_nb",
		LaunchMode = LaunchMode.SingleTask,
		NoHistory = true,
		ScreenOrientation = ScreenOrientation.Portrait,
		ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden
	)]
	[IntentFilter(new[] { Intent.ActionView },
		Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		DataHost = "bravodor.com",
		DataScheme = "@string/bravodor_scheme",
		DataPathPrefix = "/startup"
	)]
	[IntentFilter(new[] { Intent.ActionView },
		Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		DataScheme = "http",
		DataHost = "networking-dev.bravodor.com",
		DataPathPattern = "@string/startup_meeting_filter_path"
	)]
	[IntentFilter(new[] { Intent.ActionView },
		Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		DataScheme = "https",
		DataHost = "networking-dev.bravodor.com",
		DataPathPattern = "@string/startup_meeting_filter_path"
	)]
	[IntentFilter(new[] { Intent.ActionView },
		Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		DataScheme = "http",
		DataHost = "networking-test.bravodor.com",
		DataPathPattern = "@string/startup_meeting_filter_path"
	)]
	[IntentFilter(new[] { Intent.ActionView },
		Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		DataScheme = "https",
		DataHost = "networking-test.bravodor.com",
		DataPathPattern = "@string/startup_meeting_filter_path"
	)]
	[IntentFilter(new[] { Intent.ActionView },
		Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		DataScheme = "http",
		DataHost = "networking.bravodor.com",
		DataPathPattern = "@string/startup_meeting_filter_path"
	)]
	[IntentFilter(new[] { Intent.ActionView },
		Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		DataScheme = "https",
		DataHost = "networking.bravodor.com",
		DataPathPattern = "@string/startup_meeting_filter_path"
	)]
	internal sealed class SplashScreenActivity : MvxSplashScreenActivity
	{
		// Supplies request codes for PendingNotification. Android treats PendingIntents with the
		// same request code and equal intents as one, so with UpdateCurrent a repeated code would
		// overwrite the extras of an earlier notification.
		private static readonly Random _random = new Random(DateTime.Now.Millisecond);

		private const string KeyMessage = "message";
		// True when the intent comes from a tapped notification built by PendingNotification,
		// false when it comes from ShowMessage; the value is passed on to ShowInApp.
		private const string KeyFromNotification = "from_notification";

		public SplashScreenActivity()
			: base(Resource.Layout.mvxsplashscreen)
		{
		}

		// NewTask is needed because the context may not be an Activity; the intent is disposed
		// after StartActivity returns.
		public static void ShowMessage(Context context, IPushMessage msg)
		{
			using (var intent = new Intent(context, typeof(SplashScreenActivity))
				.PutExtra(KeyMessage, new ParcelablePushMessage(msg))
				.PutExtra(KeyFromNotification, false)
				.AddFlags(ActivityFlags.NewTask))
			{
				MvxTrace.TaggedTrace(nameof(SplashScreenActivity), () => $"#{nameof(ShowMessage)}({msg}): starting activity, intent={intent.DescribeExtras()}");
				context.StartActivity(intent);
			}
		}

		public static PendingIntent PendingNotification(Context context, IPushMessage message)
		{
			var intent = new Intent(context, typeof(SplashScreenActivity))
				.PutExtra(KeyMessage, new ParcelablePushMessage(message))
				.PutExtra(KeyFromNotification, true);

			return PendingIntent.GetActivity(context, _random.Next(), intent, PendingIntentFlags.UpdateCurrent);
		}

		protected override void RequestWindowFeatures()
		{
			base.RequestWindowFeatures();

			// From Lollipop on, the splash draws behind the status and navigation bars with a
			// stable fullscreen layout; older versions keep the base window.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				Window.AddFlags(WindowManagerFlags.LayoutInScreen);
				Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(
					SystemUiFlags.LayoutStable |
					SystemUiFlags.LayoutFullscreen);
			}
		}

		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);
			// With SingleTask, a relaunch into the running task arrives here instead of creating a
			// new activity; storing the intent lets TriggerFirstNavigate read the new extras.
			Intent = intent; // getIntent() will always return the initial intent not the new one.
		}

		protected override void TriggerFirstNavigate()
		{
			// When the task was only brought to the front, the intent is not routed and control
			// goes straight to the task-root check below.
			if (!Intent.Flags.HasFlag(ActivityFlags.BroughtToFront))
			{
				// Extras without a URI mean a notification. For example, a tap on a
				// PendingNotification intent carries the message and from_notification set to
				// true, so ShowInApp receives true.
				if (Intent.DataString == null && Intent.Extras != null)
				{
					var notification = Intent.GetParcelableExtra(KeyMessage) as ParcelablePushMessage;
					if (notification != null)
					{
						RunOnUiThreadAndFinish(() => notification.ShowInApp(new AndroidActivityTaskLauncher(this), Intent.Extras.GetBoolean(KeyFromNotification)));
						return;
					}

					// Extras without a push message may still describe a local notification;
					// TryCreate returns null otherwise, and routing falls through.
					var localNotificationReceiver = LocalNotificationReceiver.TryCreate(Intent.Extras);
					if (localNotificationReceiver != null)
					{
						RunOnUiThreadAndFinish(() => localNotificationReceiver.ReceiveFromSplashScreen(this));
						return;
					}
				}
				else if (Intent.DataString != null)
				{
					// A URI from one of the filters becomes a deep link; an unrecognised one falls
					// through to the task-root check.
					var receiver = DeepLinkReceiver.TryCreate(Intent.DataString);
					if (receiver != null)
					{
						RunOnUiThreadAndFinish(() => receiver.Receive(this));
						return;
					}
				}
			}

			// Nothing was routed. A root activity starts normal navigation, while a splash started
			// on top of an existing task simply closes.
			if (IsTaskRoot)
			{
				base.TriggerFirstNavigate();
			}
			else
			{
				RunOnUiThread(Finish);
			}
		}

		// Runs the handoff and Finish in one UI-thread callback, so the splash closes only after
		// the action has run.
		private void RunOnUiThreadAndFinish(Action uiThreadAction)
		{
			RunOnUiThread(() =>
			{
				uiThreadAction();
				Finish();
			});
		}
	}
}
