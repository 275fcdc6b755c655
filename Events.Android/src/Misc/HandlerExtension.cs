/*
 * Helpers for running work on a Handler's thread. PostNextRunLoop queues an action with no delay,
 * and the PostAsync overloads return a task that finishes once the queued action has run there.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Android.OS;

namespace Events.Android.Misc
{
    static class HandlerExtension
    {
        public static void PostNextRunLoop(this Handler self, Action action)
        {
            self.PostDelayed(action, 0);
        }

        public static Task PostAsync(this Handler self, Action action, CancellationToken cancellation = default(CancellationToken))
        {
            return self.PostAsync(
                () =>
                {
                    action();
                    // Adapts the action to the generic overload; the returned Task<object> is
                    // exposed as a plain Task.
                    return (object) null;
                }, cancellation);
        }

        public static Task<T> PostAsync <T>(this Handler self, Func <T> action, CancellationToken cancellation = default(CancellationToken))
        {
            var tcs = new TaskCompletionSource<T>();

            self.Post(
                () =>
                {
                    // The token is checked only once, when the queued action is reached.
                    // Cancelling after that has no effect, and cancelling earlier still waits for
                    // the handler to reach the action.
                    if (cancellation.IsCancellationRequested)
                        tcs.SetCanceled();
                    else
                    {
                        try
                        {
                            tcs.SetResult(action());
                        }
                        catch (Exception e)
                        {
                            // Exceptions go into the task instead of being thrown on the handler's
                            // thread.
                            tcs.SetException(e);
                        }
                    }
                });

            return tcs.Task;
        }
    }
}
