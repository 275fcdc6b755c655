/*
 * A single call that shows the alert for an unreachable internet connection.
 */
namespace Events.Services.Authentication
{
    public interface IConnectionGuard
    {
        void ShowInternetUnreachableAlert();
    }
}
