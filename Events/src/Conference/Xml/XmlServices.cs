/*
 * Reads a services XML section into a list of service components. Each child element's name is
 * mapped to a component type, and that child is deserialized with an XmlSerializer for the type.
 * Writing is not supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Events.Components;
using MvvmCross.Platform.Platform;

namespace Events.Conference.Xml
{
    /// <summary>
    /// Represents services xml section. Deserializes to service list
    /// </summary>
    public sealed class XmlServices : IXmlSerializable, IEnumerable<IServiceComponent>
    {
        private readonly List<IServiceComponent> _services = new List<IServiceComponent>();

        public XmlServices() { }

        public IEnumerator<IServiceComponent> GetEnumerator()
        {
            return _services.GetEnumerator();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads the whole element, leaving the reader past it; earlier contents are discarded
            // so the list reflects only this section.
            XElement serviceElement = (XElement) XNode.ReadFrom(reader);
            _services.Clear();

            ComponentFactory factory = new ComponentFactory();

            foreach (XElement child in serviceElement.Elements())
            {
                var serviceName = child.Name.ToString();
                Type serviceType = factory.GetComponentType(serviceName);
                // Child elements with no known component type are skipped without logging.
                if (serviceType != null)
                {
                    try {
                        _services.Add((IServiceComponent) new XmlSerializer(serviceType).Deserialize(child.CreateReader()));
                    }
                    catch (XmlException ex)
                    {
                        // An XmlException drops only this service and is logged; the remaining
                        // children are still read.
                        MvxTrace.TaggedError(GetType().Name, () => String.Format("Service {0} will be ignored. Deserialization failed with exception {1}.", serviceName, ex.Message));
                    }

                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            throw new NotSupportedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
