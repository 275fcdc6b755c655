namespace Events.Components
{
    /// <summary>
    /// A part of the conference definition, created by ComponentFactory from the XML element named
    /// by its ComponentAttribute.
    /// </summary>
    public interface IComponent
    {
        string Name { get; }

        bool IsValid();
    }
}
