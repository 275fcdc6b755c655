/*
 * Sends user events under a set tracker policy, and pulls them for a given user if needed.
 */
using Events.Domain.Entities;
using Events.Services.Login;

namespace Events.Services.MobileServiceSync
{
    public interface IUserEventsSyncService
    {
        void SetTrackerPolicy(UserEventsTrackerPolicy policy);

        void SendUserEventAsync(UserEvent userEvent);

        void PullUserEventsIfNeeded(IUserInfo userInfo);

    }
}
