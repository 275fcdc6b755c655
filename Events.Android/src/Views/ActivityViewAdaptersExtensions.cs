/*
 * Attaches lifecycle adapters to an activity according to the interfaces it implements, so one
 * activity can get several. Every activity except the splash screen also gets the culture
 * selection and local notification adapters.
 */
using MvvmCross.Platform.Droid.Views;

namespace Events.Android.Views
{
	public static class ActivityViewAdaptersExtensions
	{
		public static void AddEventListeners(this IMvxEventSourceActivity activity)
		{
			if (activity is IAlertHandlerView)
			{
				var alertRespnseReceiver = new AlertActivityAdapter(activity);
			}

			if (activity is IAnalyticsTrackableView)
			{
				var analyticsSupport = new AnalyticsActivityAdapter(activity);
			}

			if (activity is IPermissionsEventSourceActivity)
			{
				var support = new PermissionActivityAdapter(activity);
			}

			if (!(activity is SplashScreenActivity))
			{
				var cultureInfoSupport = new CultureInfoActivityAdapter(activity);
				var localNotificationSupport = new LocalNotificationsActivityAdapter(activity);
			}
		}
	}
}
