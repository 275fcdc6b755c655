using System.Collections.Generic;
using System.Linq;
using Events.AppSettings;

namespace Events.Android.Services.PushNotifications
{
    /// <summary>
    /// The push hub, its connection string and the bundled tags, from the app's notification
    /// settings. The tag setting may hold several tags separated by commas.
    /// </summary>
    internal sealed class AndroidNotificationSettingsManager : INotificationSettingsManager
    {
        private readonly IAppSettings _appSettings;

        public AndroidNotificationSettingsManager(IAppSettings appSettings)
        {
            _appSettings = appSettings;
        }

        public IEnumerable<string> BundledNotificationTags
        {
            get
            {
                var tags = _appSettings.NotificationSettings?.NotificationTag;
                if (string.IsNullOrWhiteSpace(tags))
                    return Enumerable.Empty<string>();
                return tags.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            }
        }

        public string ConnectionString => _appSettings.NotificationSettings?.ConnectionString;

        public string NotificationHub => _appSettings.NotificationSettings?.NotificationHub;
    }
}
