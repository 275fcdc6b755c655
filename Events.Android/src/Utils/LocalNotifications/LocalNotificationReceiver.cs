/*
 * Rebuilds a notification handler from an Android Bundle and shows that notification on the main
 * thread. TryCreate reads a type name and JSON content from the bundle, finds the concrete
 * subclass whose attribute names that type, deserializes the content and constructs the subclass
 * with it. The two Receive methods move work onto the main thread. The splash-screen path shows
 * the notification in the app and may start the app. The service path chooses in-app or status-bar
 * display by foreground state.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Events.Android.MVX;
using Events.Android.Navigation;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace Events.Android.Utils.LocalNotifications
{
	abstract class LocalNotificationReceiver : MvxMainThreadDispatchingObject
	{
		protected LocalNotificationReceiver()
		{
		}

		public static LocalNotificationReceiver TryCreate(Bundle bundle)
		{
			// A missing type name or missing content returns null instead of throwing; only a type
			// name that no assembly type matches throws.
			string notificationTypeName = bundle.GetString("__notificationType");
			if(notificationTypeName == null)
			{
				return null;
			}

			string notificationContentJson = bundle.GetString("__notificationContent");
			if(notificationContentJson == null)
			{
				return null;
			}

			Type thisType = typeof(LocalNotificationReceiver);

			Type notificationType = thisType.Assembly.GetType(notificationTypeName);
			if(notificationType == null)
			{
				throw new InvalidOperationException($"Cannot find notification type {notificationTypeName} in current assembly");
			}

			// Looks for concrete subclasses whose attribute, inherited ones included, names this
			// notification type; SingleOrDefault throws if two receivers claim it and gives null
			// if none does.
			Type receiverType = thisType.Assembly.GetTypes()
				.Where(t => !t.IsAbstract && thisType.IsAssignableFrom(t))
				.Select(t => new
				{
					Type = t,
					Attributes = t.GetCustomAttributes(typeof(LocalNotificationReceiverAttribute), inherit: true).Cast<LocalNotificationReceiverAttribute>().ToList()
				})
				.Where(pair => pair.Attributes.Any(a => a.NotificationType == notificationType))
				.Select(pair => pair.Type)
				.SingleOrDefault();

			if(receiverType == null)
			{
				return null;
			}

			var jsonConverter = Mvx.Resolve<IMvxJsonConverter>();
			object notification = jsonConverter.DeserializeObject(notificationType, notificationContentJson);

			// The receiver needs a constructor that accepts the deserialized notification object,
			// or CreateInstance throws.
			return (LocalNotificationReceiver) Activator.CreateInstance(receiverType, notification);
		}

		public void ReceiveFromSplashScreen(SplashScreenActivity activity)
		{
			InvokeOnMainThread(() => ReceiveFromSplashScreenOnUiThread(activity));
        }

		public void ReceiveFromService(Context context)
		{
			InvokeOnMainThread(() => ReceiveFromServiceOnUiThread(context));
		}

		protected virtual void ReceiveFromSplashScreenOnUiThread(SplashScreenActivity activity)
		{
			ShowInApplication();

			// The launcher is used only when the splash activity is the root of its task.
			if(activity.IsTaskRoot)
			{
				var launcher = new AndroidActivityTaskLauncher(activity);
				launcher.LaunchApplicationFromStartIfNeeded();
			}
		}

		protected virtual void ReceiveFromServiceOnUiThread(Context context)
		{
			ILifetimeMonitor lifetimeMonitor = Mvx.Resolve<ILifetimeMonitor>();
			// In the foreground the notification is shown inside the app; otherwise the subclass
			// posts it to the status bar.
			if(lifetimeMonitor.IsInForeground)
			{
				ShowInApplication();
			}
			else
			{
				ShowInStatusBar(context);
			}
		}

		protected void SendToNotificationManager(Context context, int id, global::Android.App.Notification notification)
		{
			var notificationManager = (global::Android.App.NotificationManager) context.GetSystemService(Context.NotificationService);
			notificationManager.Notify(id, notification);
		}

		protected abstract void ShowInApplication();

		protected abstract void ShowInStatusBar(Context context);
	}
}
