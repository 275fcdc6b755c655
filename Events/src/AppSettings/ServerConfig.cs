/*
 * Describes the server to use: a preview flag and a server type come from XML attributes, and the
 * server mode comes from the element's text.
 */
namespace Events.AppSettings
{
    using System.Xml.Serialization;

    public class ServerConfig
    {
        public ServerConfig()
        {
        }

        [XmlAttribute("preview")]
        public bool PreviewMode
        {
            get;
            set;
        }


        /// <summary>
        /// XmlText binds the mode to the element's inner text rather than to an attribute, so the
        /// text must name a ServerMode member.
        /// </summary>
        [XmlText]
        public ServerMode ServerMode
        {
            get;
            set;
        }

        [XmlAttribute("type")]
        public ServerType ServerType
        {
            get;
            set;
        }

        public override string ToString()
        {
            return string.Format(
                "[ServerConfig: previewMode={0}, serverMode={1}, type= {2}]",
                this.PreviewMode,
                this.ServerMode,
                this.ServerType);
        }
    }
}
