using Events.AppSettings.Configuration;
using Events.Services;
using MvvmCross.Platform.UI;

namespace Events.AppSettings
{
    /// <summary>
    /// Settings fixed for the build: the prebuilt asset (server, logger, keys, locales, features)
    /// and the bundled application asset (id, bar colour, language selection).
    /// </summary>
    public interface IAppSettings
    {
        ServerMode ServerMode { get; }

        ServerType ServerType { get; }

        bool IsPreviewMode { get; }

        LogLevel LoggerLevel { get; }

        NotificationSettings NotificationSettings { get; }

        BuildConfiguration Build { get; }

        ApplicationKind ApplicationKind { get; }

        string ContentVersion { get; }

        string XamarinInsightsAPIKey { get; }

        string GoogleAnalyticsId { get; }

        string DefaultLocale { get; }

        string[] SupportedLocales { get; }

        string[] PrebuiltFeatures { get; }

        int ApplicationId { get; }

        MvxColor ApplicationBarColor { get; }

        bool LanguageSelectionEnabled { get; }
    }
}
