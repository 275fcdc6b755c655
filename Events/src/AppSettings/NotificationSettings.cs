/*
 * Carries three push-notification strings: a connection string, a hub name and a tag.
 * XmlSerializer binds each one to its own XML attribute, and nothing here validates them.
 */
namespace Events.AppSettings
{
    using System.Xml.Serialization;

    public class NotificationSettings
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object.
        /// </summary>
        public NotificationSettings()
        {
        }

        [XmlAttribute("NotificationConnectionString")]
        public string ConnectionString
        {
            get;
            set;
        }

        [XmlAttribute("NotificationHub")]
        public string NotificationHub
        {
            get;
            set;
        }

        [XmlAttribute("NotificationTag")]
        public string NotificationTag
        {
            get;
            set;
        }
    }
}
