using System.Xml.Serialization;

namespace Events.AppSettings.Configuration
{
    /// <summary>
    /// Settings of the application bundle, read with XmlSerializer from the asset
    /// ApplicationSettings.xml:
    /// <code>
    /// &lt;ApplicationSettings&gt;
    ///   &lt;ApplicationId&gt;1&lt;/ApplicationId&gt;
    ///   &lt;ApplicationBarColor&gt;#1E88E5&lt;/ApplicationBarColor&gt;
    ///   &lt;ApplicationBarControlsColor&gt;#FFFFFF&lt;/ApplicationBarControlsColor&gt;
    ///   &lt;LanguageSelectionEnabled&gt;false&lt;/LanguageSelectionEnabled&gt;
    /// &lt;/ApplicationSettings&gt;
    /// </code>
    /// The colours are hex strings; an empty one falls back to the default in AppSettings.
    /// </summary>
    [XmlRoot("ApplicationSettings")]
    public class BundledSettingsData
    {
        public BundledSettingsData()
        {
        }

        [XmlElement("ApplicationId")]
        public int ApplicationId { get; set; }

        [XmlElement("ApplicationBarColor")]
        public string ApplicationBarColor { get; set; }

        [XmlElement("ApplicationBarControlsColor")]
        public string ApplicationBarControlsColor { get; set; }

        [XmlElement("LanguageSelectionEnabled")]
        public bool LanguageSelectionEnabled { get; set; }
    }
}
