using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Events.Components;
using MvvmCross.Platform.Platform;

namespace Events.Conference.Xml
{
    /// <summary>
    /// Represents a section of UI components: the UIComponents section of the conference definition
    /// or a component group. Deserializes to the list of its valid components.
    /// </summary>
    public class XmlUIComponents : IXmlSerializable, IEnumerable<UIComponent>
    {
        /// <summary>
        /// One serializer per element name; serializers built with a root override are not cached
        /// by the framework.
        /// </summary>
        private static readonly Dictionary<string, XmlSerializer> _serializers = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// Components in document order.
        /// </summary>
        private readonly List<UIComponent> _components = new List<UIComponent>();

        public IEnumerator<UIComponent> GetEnumerator()
        {
            return _components.GetEnumerator();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Consumes the whole section element, leaving the reader positioned after it.
            XElement sectionElement = (XElement) XNode.ReadFrom(reader);
            _components.Clear();

            // A group keeps its own [XmlAttribute] properties (name, icon), which the serializer
            // does not fill for an IXmlSerializable type.
            foreach (var property in GetType().GetRuntimeProperties().Where(p => p.CanWrite && p.PropertyType == typeof(string)))
            {
                var attribute = property.GetCustomAttribute<XmlAttributeAttribute>();
                if (attribute != null)
                {
                    property.SetValue(this, (string) sectionElement.Attribute(attribute.AttributeName));
                }
            }

            ComponentFactory factory = new ComponentFactory();

            foreach (XElement child in sectionElement.Elements())
            {
                var componentName = child.Name.LocalName;
                // Unknown names and service components are skipped silently.
                Type componentType = factory.GetComponentType(componentName);
                if (componentType == null || !typeof(UIComponent).GetTypeInfo().IsAssignableFrom(componentType.GetTypeInfo()))
                {
                    continue;
                }

                try
                {
                    var component = (UIComponent) SerializerFor(componentName, componentType).Deserialize(child.CreateReader());
                    // An invalid component (missing or malformed settings) is left out before it
                    // is initialised.
                    if (component.IsValid())
                    {
                        _components.Add(component);
                    }
                    else
                    {
                        MvxTrace.TaggedTrace(GetType().Name, () => String.Format("Component {0} is not valid and will be ignored.", componentName));
                    }
                }
                catch (InvalidOperationException ex)
                {
                    MvxTrace.TaggedError(GetType().Name, () => String.Format("Component {0} will be ignored. Deserialization failed with exception {1}.", componentName, ex.Message));
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Read-only section: serializing it back is not supported and always throws.
            throw new NotSupportedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The element name is the component name, not the type name, so the root is overridden.
        /// Properties with a non-public setter are state set in code and are not read from XML.
        /// </summary>
        private static XmlSerializer SerializerFor(string elementName, Type componentType)
        {
            lock (_serializers)
            {
                XmlSerializer serializer;
                if (!_serializers.TryGetValue(elementName, out serializer))
                {
                    var overrides = new XmlAttributeOverrides();
                    foreach (var property in componentType.GetRuntimeProperties()
                        .Where(p => p.GetMethod != null && p.GetMethod.IsPublic && p.SetMethod != null && !p.SetMethod.IsPublic))
                    {
                        overrides.Add(property.DeclaringType, property.Name, new XmlAttributes { XmlIgnore = true });
                    }

                    serializer = new XmlSerializer(componentType, overrides, null, new XmlRootAttribute(elementName), null);
                    _serializers.Add(elementName, serializer);
                }

                return serializer;
            }
        }
    }
}
