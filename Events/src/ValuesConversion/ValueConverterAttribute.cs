using System;

namespace Events.ValuesConversion
{
    /// <summary>
    /// Registers the value converter class under the given name, the name used in bindings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ValueConverterAttribute : Attribute
    {
        public ValueConverterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
