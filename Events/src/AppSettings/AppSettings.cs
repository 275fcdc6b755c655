/*
 * Exposes application configuration read-only by forwarding to two settings objects given at
 * construction. Server, logging, notification, locale, feature and analytics values come from the
 * prebuild data. Application id, bar colours and language selection come from the bundled data,
 * while build and application kind come from the static AppEnvironment. Nothing is cached, so each
 * getter reads its source again on every access.
 */
using Events.AppSettings.Configuration;
using Events.Services;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.UI;

namespace Events.AppSettings
{
    public sealed class AppSettings : IAppSettings
    {
        private readonly PrebuildSettingsData _prebuildData;
        private readonly BundledSettingsData _bundledData;

        /// <summary>
        /// Neither argument is checked for null; a null one only fails later, on the first getter
        /// that reads from it.
        /// </summary>
        public AppSettings(PrebuildSettingsData prebuildData, BundledSettingsData bundledData)
        {
            _prebuildData = prebuildData;

            _bundledData = bundledData;
        }

        public ServerMode ServerMode
        { 
            get
            { 
                return _prebuildData.ServerConfig.ServerMode;
            }
        }

        public ServerType ServerType
        {
            get
            {  
                return _prebuildData.ServerConfig.ServerType;
            }
        }

        public bool IsPreviewMode
        {
            get
            {
                return _prebuildData.ServerConfig.PreviewMode;
            }
        }

        public LogLevel LoggerLevel
        { 
            get
            { 
                return _prebuildData.Logger.Level;
            }
        }

        public NotificationSettings NotificationSettings
        { 
            get { return _prebuildData.NotificationSettings; } 
        }

        public BuildConfiguration Build
        {
            get { return AppEnvironment.Build; }
        }

        public ApplicationKind ApplicationKind
        {
            get { return AppEnvironment.ApplicationKind; }
        }

        public string ContentVersion
        {
            get
            {
                return _prebuildData.ContentVersion;
            }
        }

        public string XamarinInsightsAPIKey
        {
            get { return _prebuildData.XamarinInsightsAPIKey; }
        }

        public string GoogleAnalyticsId { get { return _prebuildData.GoogleAnalyticsId; } }

        public string DefaultLocale { get { return _prebuildData.DefaultLocale; } }

        public string[] SupportedLocales { get { return _prebuildData.SupportedLocales; } }

        public string[] PrebuiltFeatures { get { return _prebuildData.Features; } }

        /// <summary>
        /// Preview builds always report 0 here, whatever id is bundled; every other application
        /// kind returns the bundled value.
        /// </summary>
        public int ApplicationId { get { return ApplicationKind == ApplicationKind.Preview ? 0 : _bundledData.ApplicationId; } }

        /// <summary>
        /// A null or empty hex string falls back to opaque white (255, 255, 255, 255); otherwise
        /// the string is parsed by ColorFromHexString.
        /// </summary>
        public MvxColor ApplicationBarColor { get { return string.IsNullOrEmpty(_bundledData.ApplicationBarColor) ? new MvxColor(255, 255, 255, 255) : _bundledData.ApplicationBarColor.ColorFromHexString(); } }

        /// <summary>
        /// Falls back to opaque black (0, 0, 0, 255) when no controls colour is bundled, the
        /// counterpart of the white default for the bar itself.
        /// </summary>
        public MvxColor ApplicationBarControlsColor { get { return string.IsNullOrEmpty(_bundledData.ApplicationBarControlsColor) ? new MvxColor(0, 0, 0, 255) : _bundledData.ApplicationBarControlsColor.ColorFromHexString(); } }

        public bool LanguageSelectionEnabled { get { return _bundledData.LanguageSelectionEnabled; } }
    }
}
