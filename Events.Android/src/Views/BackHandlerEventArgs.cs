/*
 * Carries whether a back press was consumed, so the host can skip default navigation.
 */
namespace Events.Android.Views
{
    public class BackHandlerEventArgs
    {
        public BackHandlerEventArgs()
        {
        }

        public bool BackNavigationHandled { get; set; }
    }
}
