namespace Events.Android.Services.PushNotifications
{
	/// <summary>
	/// Texts of the push notification hub's log.
	/// </summary>
	internal static class PushResources
	{
		public const string ExceptionMessageFormat = "Notification hub request failed: {0}";
	}
}
