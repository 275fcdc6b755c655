/*
 * Refuses events from the conference given at construction and passes the rest to the gamification
 * policy. For example, when built with 42, an event with ConferenceId 42 returns false without
 * inserting, while one with ConferenceId 7 is inserted if it is a GamificationEvent.
 */
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;

namespace Events.Services.MobileServiceSync
{
    public class GamificationDisabledEventsTrackerPolicy : GamificationEnabledEventsTrackerPolicy
    {
        private readonly int _conferenceId;

        public GamificationDisabledEventsTrackerPolicy(int conferenceId)
        {
            _conferenceId = conferenceId;
        }

        public override async Task<bool> TrackUserEvent(MobileServiceClient client, Events.Domain.Entities.UserEvent userEvent)
        {
            if (userEvent.ConferenceId == _conferenceId)
            {
                return false;
            }

            return await base.TrackUserEvent(client, userEvent).ConfigureAwait(false);
        }
    }
}
