/*
 * Chains several policies in the order they were added and reports whether any of them tracked the
 * event.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.WindowsAzure.MobileServices;
using Events.Domain.Entities;

namespace Events.Services.MobileServiceSync
{
    public class MultipleEventsTrackerPolicy : UserEventsTrackerPolicy
    {
        private readonly IList<UserEventsTrackerPolicy> _trackerPolicies;

        public MultipleEventsTrackerPolicy()
        {
            _trackerPolicies = new List<UserEventsTrackerPolicy>();
        }

        public void AddPolicy(UserEventsTrackerPolicy policy)
        {
            _trackerPolicies.Add(policy);
        }

        public override async Task<bool> TrackUserEvent(MobileServiceClient client, UserEvent userEvent)
        {
            var tracked = false;
            var policyesEnumerator = _trackerPolicies.GetEnumerator();
            while (policyesEnumerator.MoveNext())
            {
                var policy = policyesEnumerator.Current;
                // Because || short-circuits, the later policies are not called once one returns
                // true. With policies that return false, true and anything, only the first two run
                // and the result is true. An empty list gives false.
                tracked = tracked || await policy.TrackUserEvent(client, userEvent).ConfigureAwait(false);
            }

            return tracked;
        }
    }
}
