using System.Xml.Serialization;
using System;

namespace Events.Components.Impl
{
    /// <summary>
    /// An access control list.
    /// </summary>
    public sealed class AclXml
    {
        /// <summary>
        /// Array of permissions.
        /// </summary>
        [XmlArray("Permissions"), XmlArrayItem("Permission")]
        public AclPermissionXml[] Permissions { get; set; }
    }
}
