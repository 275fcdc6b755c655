// Stand-in for the Dispatch library: a queue that runs the actions given to it one at a time, in order.

using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Dispatch
{
    public interface IDispatchQueue
    {
        /// <summary>
        /// Queues the action and returns at once.
        /// </summary>
        void DispatchAsync(Action action);

        /// <summary>
        /// Queues the action and waits until it has run; its exception is thrown here. Called from an action of the
        /// same queue it waits forever.
        /// </summary>
        void DispatchSync(Action action);
    }

    /// <summary>
    /// Runs its actions on thread-pool threads, never two at once, in the order they were queued.
    /// </summary>
    public sealed class SerialQueue : IDispatchQueue
    {
        readonly Queue<Action> _actions = new Queue<Action>();
        bool _running;

        public void DispatchAsync(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (_actions)
            {
                _actions.Enqueue(action);
                if (_running)
                    return;
                _running = true;
            }
            ThreadPool.QueueUserWorkItem(_ => Run());
        }

        public void DispatchSync(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                DispatchAsync(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = ExceptionDispatchInfo.Capture(e);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            error?.Throw();
        }

        void Run()
        {
            while (true)
            {
                Action action;
                lock (_actions)
                {
                    if (_actions.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    action = _actions.Dequeue();
                }
                action();
            }
        }
    }
}
