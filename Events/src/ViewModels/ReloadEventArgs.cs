/*
 * Tells a reload handler whether to return to the start page.
 */
namespace Events.ViewModels
{
    public class ReloadEventArgs
    {
        public ReloadEventArgs(bool reloadStartPage)
        {
            ReloadStartPage = reloadStartPage;
        }

        public bool ReloadStartPage { get; }
    }
}
