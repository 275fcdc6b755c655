// Stand-in for the Azure Mobile Services eventing namespace, which the app imports but whose types it does not call.

namespace Microsoft.WindowsAzure.MobileServices.Eventing
{
    public interface IMobileServiceEvent
    {
        string Name { get; }
    }
}
