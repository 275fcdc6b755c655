namespace Events.ViewModels
{
    /// <summary>
    /// The menu item that closes the conference.
    /// </summary>
    public interface IExitMenuItem : IMenuItem
    {
    }
}
