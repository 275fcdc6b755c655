/*
 * A push message that can write itself into a Parcel and present itself in the status bar, inside
 * the app, or through a context.
 */
using Android.Content;
using Android.OS;
using Events.Android.Navigation;

namespace Events.Android.Services.PushNotifications
{
	internal interface IPushMessage
	{
		void Fill(Parcel dest);
		void NotifyStatusBar(Context context);
		void ShowInApp(AndroidActivityTaskLauncher presenter, bool fromNotification);
		void Show(Context context);
	}
}
