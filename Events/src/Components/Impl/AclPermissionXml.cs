using System.Xml.Serialization;

namespace Events.Components.Impl
{
    /// <summary>
    /// Deserialization class is being used when loading component data from an xml document.
    /// </summary>
    public sealed class AclPermissionXml
    {
        /// <summary>
        /// Gets or sets an identificator of a permission.
        /// </summary>
        [XmlAttribute("id")]
        public int Id { set; get; }
    }
}
