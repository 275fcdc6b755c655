/*
 * Keeps, under one lock, a list of observers per notification name and delivers posted
 * notifications to them. Each observer is a holder of a handler, an optional filter and an
 * optional scheduler. SubscribeForNotification returns a disposable that removes the handler
 * again, while AddObserverForNotification relies on a later RemoveObserver call. PostNotification
 * runs each holder's filter and handler either inline or as a task on its scheduler, passing
 * NotificationEventArgs that carry the posted user info.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Events.Utils
{
    [Obsolete("NotificationCenter is bsolete, use IMvxMessenger instead")]
    public class NotificationCenter
    {
        /// <summary>
        /// When the filter returns false, the handler is skipped for that post; the filter gets the
        /// same sender and arguments the handler would.
        /// </summary>
        public delegate bool EventFilter<TArgs>(object sender, TArgs arguments);

        /// <summary>
        /// A list is created on the first subscription to a name, and the key stays even after its
        /// list is emptied.
        /// </summary>
        private readonly IDictionary<StandartNotificationsList, List<Holder>> _observers =
            new Dictionary<StandartNotificationsList, List<Holder>>();

        private readonly object _observersLocker = new object();

        #region Subscription

        /// <summary>
        /// A null handler throws ArgumentNullException. A null filter delivers every post, and a
        /// null scheduler delivers synchronously on the posting thread. Registering the same
        /// handler twice adds two holders, so it runs twice per post.
        /// </summary>
        public IDisposable SubscribeForNotification(
            StandartNotificationsList name,
            EventHandler<NotificationEventArgs> handler,
            EventFilter<NotificationEventArgs> filter = null,
            TaskScheduler scheduler = null)
        {
            if (handler == null)
            {
                throw new
                    ArgumentNullException();
            }

            var holder = new Holder {Handler = handler, Filter = filter, Scheduler = scheduler};

            lock (_observersLocker)
            {
                if (!_observers.ContainsKey(name))
                {
                    _observers.Add(name, new List<Holder>());
                }
                _observers[name].Add(holder);
            }

            return new Subscription(this, name, holder);
        }

        public void AddObserverForNotification(
            StandartNotificationsList name,
            EventHandler<NotificationEventArgs> handler,
            EventFilter<NotificationEventArgs> filter = null,
            TaskScheduler scheduler = null)
        {
            if (handler == null)
            {
                throw new
                    ArgumentNullException();
            }

            var holder = new Holder {Handler = handler, Filter = filter, Scheduler = scheduler};

            lock (_observersLocker)
            {
                if (!_observers.ContainsKey(name))
                {
                    _observers.Add(name, new List<Holder>());
                }
                _observers[name].Add(holder);
            }
        }

        /// <summary>
        /// Removes every holder under the name whose handler equals the given one, including
        /// duplicates and those made through a Subscription. Returns false when the name was never
        /// registered or nothing matched.
        /// </summary>
        public bool RemoveObserver(StandartNotificationsList name, EventHandler<NotificationEventArgs> handler)
        {
            lock (_observersLocker)
            {
                if (_observers.ContainsKey(name))
                {
                    bool result = _observers[name].RemoveAll(h => h.Handler == handler) > 0;
                    return result;
                }
                return false;
            }
        }

        #endregion

        public void PostNotification(
            object sender,
            StandartNotificationsList name,
            Dictionary<StandartNotificationKeys, object> userInfo = null)
        {
            // Handlers without a scheduler run synchronously while the lock is held; a handler
            // that adds or removes an observer for the same name changes the list, not the copy
            // being enumerated.
            lock (_observersLocker)
            {
                List<Holder> localObservers;
                bool result = _observers.TryGetValue(name, out localObservers);

                if (!result || localObservers == null)
                {
                    return;
                }

                foreach (Holder h in localObservers.ToArray())
                {
                    EventFilter<NotificationEventArgs> filter = h.Filter;
                    EventHandler<NotificationEventArgs> handler = h.Handler;
                    TaskScheduler scheduler = h.Scheduler;

                    // Handler, filter and scheduler are copied to locals so the closure keeps this
                    // holder's values. Because the filter runs inside the action, with a scheduler
                    // it executes there rather than on the posting thread. Each holder gets its
                    // own args object, but all of them share one userInfo dictionary.
                    Action action = delegate
                    {
                        var eArgs = new NotificationEventArgs {UserInfo = userInfo};
                        if (handler != null && (filter == null || filter(sender, eArgs)))
                        {
                            handler(sender, eArgs);
                        }
                    };

                    if (scheduler != null)
                    {
                        // Scheduled work is only queued, and the lock is released without waiting
                        // for it, so such a handler may run after a later RemoveObserver.
                        Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, scheduler);
                    }
                    else
                    {
                        action();
                    }
                }
            }
        }

        #region Nested classes

        private sealed class Holder
        {
            public EventHandler<NotificationEventArgs> Handler { get; set; }

            public EventFilter<NotificationEventArgs> Filter { get; set; }

            public TaskScheduler Scheduler { get; set; }
        }

        /// <summary>
        /// Keeps the holder until disposal; setting it to null makes a second Dispose, or a later
        /// finalizer run, do nothing.
        /// </summary>
        private sealed class Subscription : IDisposable
        {
            private readonly StandartNotificationsList _name;
            private readonly NotificationCenter _notificationCenter;
            private Holder _holder;

            public Subscription(
                NotificationCenter notificationCenter,
                StandartNotificationsList name,
                Holder holder)
            {
                _holder = holder;
                _name = name;
                _notificationCenter = notificationCenter;
            }

            #region IDisposable implementation

            /// <summary>
            /// If Dispose is never called, the handler stays registered until the subscription
            /// object is collected and finalized.
            /// </summary>
            ~Subscription()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                // Suppressing finalization after an explicit Dispose stops the finalizer thread
                // from repeating the removal.
                GC.SuppressFinalize(this);
            }

            #endregion

            private void Dispose(bool disposing)
            {
                if (_holder != null)
                {
                    _notificationCenter.RemoveObserver(_name, _holder.Handler);
                    _holder = null;
                }
            }
        }

        #endregion
    }
}

namespace Events
{
    using System;
    using System.Collections.Generic;
    using Events.Utils;

    /// <summary>
    /// UserInfo is null when the poster passed none, and it is the same dictionary instance for
    /// every observer of a post.
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        public Dictionary<StandartNotificationKeys, object> UserInfo { get; set; }
    }
}
