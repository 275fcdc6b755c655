/*
 * Exposes two fixed feature names as read-only static string properties, each returning a constant
 * literal.
 */
namespace Events.AppSettings
{
	public static class PrebuiltFeatures
	{
		public static string PushNotifications{
			get{
				return "PushNotifications";
			}
		}

		public static string BeaconsTracker
		{
			get
			{
				return "BeaconsTracker";
			}
		}
	}
}
