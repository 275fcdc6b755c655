/*
 * Holds social network application identifiers and an access token. XmlSerializer reads each one
 * from an XML attribute of the same name, and the values are plain strings with no checks.
 */
namespace Events.AppSettings
{
    using System.Xml.Serialization;

    public class SocialSettings
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public SocialSettings()
        {
        }

        /// <summary>
        /// ID приложения VKontakt
        /// </summary>
        [XmlAttribute("VkAppId")]
        public string VkAppId
        {
            get;
            set;
        }

        /// <summary>
        /// Доступ к токену VKontakt
        /// </summary>
        [XmlAttribute("VkToken")]
        public string VkToken
        {
            get;
            set;
        }

        [XmlAttribute("FbAppId")]
        public string FbAppId
        {
            get;
            set;
        }
    }
}
