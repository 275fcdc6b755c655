/*
 * Runs async delegates on a dispatch queue. The sync variants block the caller until the queue has
 * run the delegate, whose task is itself driven to completion with AsyncOperation.RunSync, and
 * then return its value. The async variants only enqueue the work. They return a Task completed
 * through a TaskCompletionSource with the result or the exception.
 */
using System;
using System.Threading.Tasks;
using Dispatch;
using Nito.AsyncEx;

namespace Events.Utils.Threading
{
    public static class IDispatchQueueExtensions
    {
        /// <summary>
        /// Executes an async Task method which has a void return value synchronously
        /// </summary>
        /// <param name="func">Task method to execute</param>
        public static void DispatchTaskSync(this IDispatchQueue queue, Func<Task> func)
        {
            // Two waits stack: the caller waits for the queue, and the queued step waits for the
            // task returned by func.
            queue.DispatchSync(new AsyncOperation(func).RunSync);
        }

        /// <summary>
        /// Executes an async Task method which returns a value synchronously
        /// </summary>
        /// <typeparam name="T">Return Type</typeparam>
        /// <param name="func">Task method to execute</param>
        public static T DispatchTaskSync<T>(this IDispatchQueue queue, Func<Task<T>> func)
        {
            // The lambda writes result on the queue, and it is read only after DispatchSync
            // returns: if func's task yields 5, the caller gets 5.
            var result = default(T);
            queue.DispatchSync(() => result = new AsyncOperation<T>(func).RunSync()); 
            return result;
        }

        public static Task DispatchTaskAsync(this IDispatchQueue queue, Func<Task> func)
        {
            // An exception from func or its task is caught on the queue and stored in the returned
            // Task instead of escaping the queued action.
            var tcs = new TaskCompletionSource<bool>();
            queue.DispatchAsync(() =>
                {
                    try
                    {
                        new AsyncOperation(func).RunSync();
                        tcs.SetResult(true);
                    }
                    catch (Exception ex)
                    {
                        tcs.TrySetException(ex);
                    }
                });
            return tcs.Task;
        }

        public static Task<T> DispatchTaskAsync<T>(this IDispatchQueue queue, Func<Task<T>> func)
        {
            // Follows the same pattern with a typed result; the returned Task completes only after
            // the queued work has finished.
            var tcs = new TaskCompletionSource<T>();
            queue.DispatchAsync(() =>
            {
                try
                {
                    T res = new AsyncOperation<T>(func).RunSync();
                    tcs.SetResult(res);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            });
            return tcs.Task;
        }

        public static Task DispatchNotifyAsync(this IDispatchQueue queue, Action action)
        {
            // Same pattern for a plain Action: the returned Task completes once the action has run
            // on the queue, or faults with its exception.
            var tcs = new TaskCompletionSource<bool>();
            queue.DispatchAsync(() =>
            {
                try
                {
                    action();
                    tcs.SetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            });
            return tcs.Task;
        }
    }
}
