/*
 * Handles only BeaconEvent. Any other event returns false untouched, while a beacon event is
 * inserted into its sync table and the method reports true. The inner call binds to the protected
 * typed overload, not back to this method.
 */
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;

using Events.Domain.Entities;

namespace Events.Services.MobileServiceSync
{
    public class BeaconEventsTrackerPolicy : UserEventsTrackerPolicy<BeaconEvent>
    {
        public BeaconEventsTrackerPolicy()
        {
        }

        public override async Task<bool> TrackUserEvent(MobileServiceClient client, UserEvent userEvent)
        {
            var beaconEvent  = userEvent as BeaconEvent;
            if (null == beaconEvent)
            {
                return false;
            }

            await TrackUserEvent(client, beaconEvent).ConfigureAwait(false);

            return true;
        }
    }
}
