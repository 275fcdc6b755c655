/*
 * Lets a component expose the name of an icon to display.
 */
namespace Events.Components
{
    public interface IComponentWithCustomIcon
    {
        string DisplayIcon { get; }
    }
}
