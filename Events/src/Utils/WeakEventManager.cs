/*
 * Subscribes to an event through a handler that reaches the subscriber only via a WeakReference,
 * so the event source does not keep the subscriber alive. The first event raised after the
 * subscriber is collected unregisters the handler. The two shorter overloads adapt their delegate
 * types and pass on to the general one.
 */
using System;

namespace Events.Utils
{
    public static class WeakEventManager
    {
        public static void SetAnyHandler<T, TSource, TDelegate, TArgs>(
            this T subscriber,
            TSource eventSource,
            Func<EventHandler<TArgs>, TDelegate> converter,
            Action<TSource, TDelegate> add,
            Action<TSource, TDelegate> remove,
            Action<T, TSource, TArgs> action)
                where TSource : class
                where TDelegate : class
                where T : class
                where TArgs : EventArgs
        {
            var subsWeakRef = new WeakReference(subscriber);

            // Declared before it is assigned so the lambda can capture it and pass itself to
            // remove.
            TDelegate handler = null;

            // The action receives the subscriber as a parameter. An action that captured the
            // subscriber directly would hold it strongly through this handler.
            handler = converter((_, e) =>
            {
                var subscriberValid = subsWeakRef.Target as T;
                if (subscriberValid != null)
                    action(subscriberValid, eventSource, e);
                else
                {
                    remove(eventSource, handler);
                    handler = null;
                }
            });

            add(eventSource, handler);
        }

        public static void SetAnyHandler<T, TSource, TArgs>(
            this T subscriber,
            TSource eventSource,
            Action<TSource, EventHandler<TArgs>> add,
            Action<TSource, EventHandler<TArgs>> remove,
            Action<T, TSource, TArgs> action)
                where TSource : class
                where T : class
                where TArgs : EventArgs
        {
            subscriber.SetAnyHandler(eventSource, h => h, add, remove, action);
        }

        public static void SetAnyHandler<T, TSource>(
            this T subscriber,
            TSource eventSource,
            Action<TSource, EventHandler> add,
            Action<TSource, EventHandler> remove,
            Action<T, TSource, EventArgs> action)
            where TSource : class
            where T : class
        {
            // Wraps the generic EventHandler<EventArgs> in a plain EventHandler, with TArgs
            // inferred as EventArgs.
            subscriber.SetAnyHandler(
                eventSource,
                h => (o, e) => h(o, e),
                add,
                remove,
                action);
        }
    }
}
