/*
 * Immutable plugin configuration that carries the notification hub name and the connection string,
 * which Plugin passes to each new push client.
 */
using MvvmCross.Platform.Plugins;

namespace Events.Android.Plugins.PushNotifications
{
    public class PushNotificationsConfiguration : IMvxPluginConfiguration
    {
        public PushNotificationsConfiguration(string notificationHub, string connectionString)
        {
            NotificationHub = notificationHub;
            ConnectionString = connectionString;
        }

        public string NotificationHub { get; }

        public string ConnectionString { get; }
    }
}
