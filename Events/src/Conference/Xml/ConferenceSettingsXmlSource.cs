using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Events.Conference.Xml
{
    /// <summary>
    /// The conference definition (Settings.xml, saved as conference.xml) as read by XmlSerializer:
    /// <![CDATA[
    /// <Conference id="1" conferenceColor="#..." menuLogoUrl="..." menuLogoTarget="..."
    ///             defaultSessionImageUrl="..." localTimeOffset="0"
    ///             menuBackground="..." menuIcon="..." menuUpperLogoType="0" menuUpperLogoUrl="..."
    ///             menuUpperLogoTarget="..." menuColor="#..." bravodorLogoEnabled="true">
    ///   <ConferenceTitle>...</ConferenceTitle>
    ///   <Services> <BeaconsTracker .../> <UserEventsTracker/> </Services>
    ///   <UIComponents> <Schedule name="..." icon="..."/> <Segment name="..." icon="..."> ... </Segment> </UIComponents>
    ///   <AdvancedSettings> <Questions> <Premoderation enabled="true"/> </Questions> </AdvancedSettings>
    /// </Conference>
    /// ]]>
    /// The menu attributes are read by ConferenceLogoXml; UI components and services are named by
    /// their ComponentAttribute.
    /// </summary>
    [XmlRoot("Conference")]
    public sealed class ConferenceSettingsXmlSource
    {
        [XmlAttribute("id")]
        public int Id { get; set; }

        [XmlAttribute("conferenceColor")]
        public string ConferenceColor { get; set; }

        [XmlAttribute("menuLogoUrl")]
        public string MenuLogoUrl { get; set; }

        [XmlAttribute("menuLogoTarget")]
        public string MenuLogoTarget { get; set; }

        [XmlAttribute("defaultSessionImageUrl")]
        public string DefaultSessionImageUrl { get; set; }

        [XmlAttribute("localTimeOffset")]
        public int LocalTimeOffset { get; set; }

        /// <summary>
        /// The remaining attributes of the root: the menu logo settings.
        /// </summary>
        [XmlAnyAttribute]
        public XmlAttribute[] MenuAttributes { get; set; }

        [XmlElement("ConferenceTitle")]
        public string Title { get; set; }

        [XmlElement("Services")]
        public XmlServices Services { get; set; }

        [XmlElement("UIComponents")]
        public XmlUIComponents UIComponents { get; set; }

        /// <summary>
        /// Each child element is a feature, each of its children a component, whose attributes are
        /// the component's settings.
        /// </summary>
        [XmlAnyElement("AdvancedSettings")]
        public XElement AdvancedSettings { get; set; }
    }
}
