/*
 * Fixes the environment as constant values: a multi-event application, a Release build, and push
 * notifications turned on.
 */
using Events.AppSettings;
using Events.AppSettings.Configuration;

namespace Events
{
	public static class AppEnvironment
	{
		public static ApplicationKind ApplicationKind { get { return ApplicationKind.MultiEvent; }}
		public static BuildConfiguration Build { get { return BuildConfiguration.Release; }}
		public static bool PushNotificationsEnabled { get { return true; }}
	}
}
