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
        /// Queues the action and returns at once. Called from within the action the queue is running (its own code or
        /// the work it waits for), the action runs at once, as a part of it.
        /// </summary>
        void DispatchAsync(Action action);

        /// <summary>
        /// Queues the action and waits until it has run; its exception is thrown here.
        /// </summary>
        void DispatchSync(Action action);
    }

    /// <summary>
    /// Runs its actions on thread-pool threads, never two at once, in the order they were queued.
    /// </summary>
    public sealed class SerialQueue : IDispatchQueue
    {
        static readonly AsyncLocal<object> running = new AsyncLocal<object>();
        readonly Queue<Action> _actions = new Queue<Action>();
        bool _running;
        object _current;

        public void DispatchAsync(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            var current = _current;
            if (current != null && running.Value == current)
            {
                action();
                return;
            }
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
                var token = _current = new object();
                running.Value = token;
                try
                {
                    action();
                }
                finally
                {
                    running.Value = null;
                    _current = null;
                }
            }
        }
    }
}
