using Events.AppSettings.Configuration;
using Events.Services;

namespace Events.Android.Services
{
    /// <summary>
    /// The social network ids bundled with the app (its SocialSettings in AppSettings.xml).
    /// </summary>
    internal sealed class AndroidSocialSettingsManager : ISocialSettings
    {
        private readonly PrebuildSettingsData _settings;

        public AndroidSocialSettingsManager(PrebuildSettingsData settings)
        {
            _settings = settings;
        }

        public string VkAppId => _settings.SocialSettings?.VkAppId;

        public string VkToken => _settings.SocialSettings?.VkToken;

        public string FbAppId => _settings.SocialSettings?.FbAppId;
    }
}
