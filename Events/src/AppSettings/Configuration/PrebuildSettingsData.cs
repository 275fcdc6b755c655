using System.Xml.Serialization;

namespace Events.AppSettings.Configuration
{
    /// <summary>
    /// Settings fixed when the app is built, read with XmlSerializer from the asset AppSettings.xml:
    /// <code>
    /// &lt;AppSettings&gt;
    ///   &lt;ServerConfig preview="false" type="Live"&gt;Production&lt;/ServerConfig&gt;
    ///   &lt;Logger level="Debug" /&gt;
    ///   &lt;NotificationSettings NotificationConnectionString="..." NotificationHub="..." NotificationTag="..." /&gt;
    ///   &lt;SocialSettings VkAppId="..." VkToken="..." FbAppId="..." /&gt;
    ///   &lt;ContentVersion&gt;...&lt;/ContentVersion&gt;
    ///   &lt;XamarinInsightsAPIKey&gt;...&lt;/XamarinInsightsAPIKey&gt;
    ///   &lt;GoogleAnalyticsId&gt;...&lt;/GoogleAnalyticsId&gt;
    ///   &lt;DefaultLocale&gt;en&lt;/DefaultLocale&gt;
    ///   &lt;SupportedLocales&gt;&lt;Locale&gt;en&lt;/Locale&gt;&lt;/SupportedLocales&gt;
    ///   &lt;Features&gt;&lt;Feature&gt;PushNotifications&lt;/Feature&gt;&lt;/Features&gt;
    /// &lt;/AppSettings&gt;
    /// </code>
    /// </summary>
    [XmlRoot("AppSettings")]
    public class PrebuildSettingsData
    {
        public PrebuildSettingsData()
        {
        }

        [XmlElement("ServerConfig")]
        public ServerConfig ServerConfig { get; set; }

        [XmlElement("Logger")]
        public Logger Logger { get; set; }

        [XmlElement("NotificationSettings")]
        public NotificationSettings NotificationSettings { get; set; }

        [XmlElement("SocialSettings")]
        public SocialSettings SocialSettings { get; set; }

        [XmlElement("ContentVersion")]
        public string ContentVersion { get; set; }

        [XmlElement("XamarinInsightsAPIKey")]
        public string XamarinInsightsAPIKey { get; set; }

        [XmlElement("GoogleAnalyticsId")]
        public string GoogleAnalyticsId { get; set; }

        [XmlElement("DefaultLocale")]
        public string DefaultLocale { get; set; }

        [XmlArray("SupportedLocales")]
        [XmlArrayItem("Locale")]
        public string[] SupportedLocales { get; set; }

        /// <summary>
        /// Names from <see cref="PrebuiltFeatures"/>.
        /// </summary>
        [XmlArray("Features")]
        [XmlArrayItem("Feature")]
        public string[] Features { get; set; }
    }
}
