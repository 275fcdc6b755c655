using System;

namespace Events.Components
{
    /// <summary>
    /// Names the XML element of the conference definition that a component class is read from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ComponentAttribute : Attribute
    {
        public ComponentAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
