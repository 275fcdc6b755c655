using System.Collections.Generic;
using System.Linq;

namespace Events.Android.Services.PushNotifications
{
    /// <summary>
    /// Notification settings of the preview app, which takes part in no push notifications: no
    /// bundled tags and no hub.
    /// </summary>
    internal sealed class PreviewSettings : INotificationSettingsManager
    {
        public IEnumerable<string> BundledNotificationTags => Enumerable.Empty<string>();

        public string ConnectionString => null;

        public string NotificationHub => null;
    }
}
