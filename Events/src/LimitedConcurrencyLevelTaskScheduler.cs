using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Events
{
    /// <summary>
    /// Runs the tasks given to it on the thread pool, in the order queued, with at most
    /// maxDegreeOfParallelism of them running at once; the rest wait in the queue.
    /// </summary>
    public sealed class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
    {
        /// <summary>
        /// Set on threads that are draining the queue of some scheduler of this type.
        /// </summary>
        [ThreadStatic]
        private static bool _isWorkerThread;

        private readonly LinkedList<Task> _queue = new LinkedList<Task>();
        private readonly int _maxDegreeOfParallelism;
        private int _runningWorkers;

        public LimitedConcurrencyLevelTaskScheduler(int maxDegreeOfParallelism)
        {
            if (maxDegreeOfParallelism < 1)
                throw new ArgumentOutOfRangeException(nameof(maxDegreeOfParallelism));
            _maxDegreeOfParallelism = maxDegreeOfParallelism;
        }

        public override int MaximumConcurrencyLevel => _maxDegreeOfParallelism;

        protected override void QueueTask(Task task)
        {
            lock (_queue)
            {
                _queue.AddLast(task);
                // A running worker takes the task when it is done with its current one.
                if (_runningWorkers >= _maxDegreeOfParallelism)
                    return;
                _runningWorkers++;
            }
            ThreadPool.UnsafeQueueUserWorkItem(_ => DrainQueue(), null);
        }

        private void DrainQueue()
        {
            _isWorkerThread = true;
            try
            {
                while (true)
                {
                    Task task;
                    lock (_queue)
                    {
                        if (_queue.Count == 0)
                        {
                            _runningWorkers--;
                            return;
                        }
                        task = _queue.First.Value;
                        _queue.RemoveFirst();
                    }
                    TryExecuteTask(task);
                }
            }
            finally
            {
                _isWorkerThread = false;
            }
        }

        /// <summary>
        /// Inlines only on a thread that already runs this kind of scheduler's tasks, so the limit
        /// holds.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            if (!_isWorkerThread)
                return false;
            if (taskWasPreviouslyQueued && !TryDequeue(task))
                return false;
            return TryExecuteTask(task);
        }

        protected override bool TryDequeue(Task task)
        {
            lock (_queue)
            {
                return _queue.Remove(task);
            }
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (_queue)
            {
                return _queue.ToArray();
            }
        }
    }
}
