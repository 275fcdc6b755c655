/*
 * Turns an event subscription into an IDisposable. The handler is attached immediately through the
 * given callback, and disposing the returned object detaches that same handler through the other
 * callback. For example, h.Subscribe(x => src.Changed += x, x => src.Changed -= x) can sit inside
 * a using block.
 */
using System;

namespace Events.Utils
{
    public static class EventHandlerExtensions
    {
        private class Subscription<T> : IDisposable
        {
            private readonly T _target;
            private readonly Action<T> _unsubscribe;

            public Subscription(T target, Action<T> unsubscribe)
            {
                _target = target;
                _unsubscribe = unsubscribe;
            }

            /// <summary>
            /// Disposing more than once calls the unsubscribe callback again each time.
            /// </summary>
            void IDisposable.Dispose()
            {
                _unsubscribe(_target);
            }
        }

        public static IDisposable Subscribe(this EventHandler This, Action<EventHandler> subscribe, Action<EventHandler> unsibscribe)
        {
            subscribe(This);
            return new Subscription<EventHandler>(This, unsibscribe);
        }

        public static IDisposable Subscribe<T>(this EventHandler<T> This, Action<EventHandler<T>> subscribe, Action<EventHandler<T>> unsibscribe)
            where T: EventArgs
        {
            subscribe(This);
            return new Subscription<EventHandler<T>>(This, unsibscribe);
        }
    }
}
