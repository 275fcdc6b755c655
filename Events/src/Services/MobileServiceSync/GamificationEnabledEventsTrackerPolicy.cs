/*
 * Inserts only GamificationEvent instances into their sync table and returns true for them; any
 * other UserEvent returns false. This cast-and-check lets the policy sit in a chain of policies
 * that each claim their own event type.
 */
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;

using Events.Domain.Entities;

namespace Events.Services.MobileServiceSync
{
    public class GamificationEnabledEventsTrackerPolicy : UserEventsTrackerPolicy<GamificationEvent>
    {
        public GamificationEnabledEventsTrackerPolicy()
        {
        }

        public override async Task<bool> TrackUserEvent(MobileServiceClient client, UserEvent userEvent)
        {
            var gamificationEvent = userEvent as GamificationEvent;
            if (null == gamificationEvent)
            {
                return false;
            }

            await TrackUserEvent(client, gamificationEvent).ConfigureAwait(false);

            return true;
        }
    }
}
