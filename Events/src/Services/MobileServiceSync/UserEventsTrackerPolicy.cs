/*
 * Defines the policy contract, in which TrackUserEvent returns whether the event was handled. The
 * generic subclass adds a typed helper that inserts the event into the MobileServiceClient sync
 * table for its type, and concrete policies call it after checking the event's type.
 */
using System;
using System.Threading.Tasks;

using Microsoft.WindowsAzure.MobileServices;
using Events.Domain.Entities;

namespace Events.Services.MobileServiceSync
{
    public abstract class UserEventsTrackerPolicy
    {
        public abstract Task<bool> TrackUserEvent(MobileServiceClient client, UserEvent userEvent);

        protected UserEventsTrackerPolicy()
        {
        }

        #region Static Members

        /// <summary>
        /// Created once, on first access, with thread-safe initialization, as a chain holding only
        /// the gamification policy. Every read of DefaultPolicy returns that same instance.
        /// </summary>
        private static readonly Lazy<UserEventsTrackerPolicy> _lazyDefaultPolicy = new Lazy<UserEventsTrackerPolicy>(() =>
            {
                var tracker = new MultipleEventsTrackerPolicy();
                tracker.AddPolicy(new GamificationEnabledEventsTrackerPolicy());
                return tracker;
            }, true);

        public static UserEventsTrackerPolicy DefaultPolicy
        {
            get
            {
                return _lazyDefaultPolicy.Value;
            }
        }

        #endregion
    }

    public abstract class UserEventsTrackerPolicy<TUserEvent> : UserEventsTrackerPolicy
        where TUserEvent : UserEvent
    {
        protected  UserEventsTrackerPolicy()
        {
        }

        protected Task TrackUserEvent(MobileServiceClient client, TUserEvent userEvent)
        {
            return client.GetSyncTable<TUserEvent>().InsertAsync(userEvent);
        }
    }
}
