using System;
using System.Threading.Tasks;

namespace Events.Utils.Threading
{
    /// <summary>
    /// Runs an async method to the end on the calling thread. The method runs on the thread pool,
    /// so its continuations do not need the blocked thread. Failures are thrown as the
    /// AggregateException of the task.
    /// </summary>
    public sealed class AsyncOperation
    {
        private readonly Func<Task> _func;

        public AsyncOperation(Func<Task> func)
        {
            _func = func;
        }

        public void RunSync()
        {
            Task.Run(_func).Wait();
        }
    }

    /// <summary>
    /// Like AsyncOperation, for an async method with a result.
    /// </summary>
    public sealed class AsyncOperation<T>
    {
        private readonly Func<Task<T>> _func;

        public AsyncOperation(Func<Task<T>> func)
        {
            _func = func;
        }

        public T RunSync()
        {
            return Task.Run(_func).Result;
        }
    }
}
