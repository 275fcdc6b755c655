/*
 * A request to open or to close the side menu.
 */
namespace Events.Presentation
{
    public enum SideMenuStateRequest
    {
        Open,
        Close
    }
}
