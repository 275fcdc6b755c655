namespace Events.Components
{
    /// <summary>
    /// A background service switched on by the services section of the conference definition.
    /// </summary>
    public interface IServiceComponent : IComponent
    {
    }
}
