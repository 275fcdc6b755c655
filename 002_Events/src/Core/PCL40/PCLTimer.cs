using System;
using System.Threading;

namespace Events.Core.PCL40
{
    /// <summary>
    /// Timer that calls back on the thread pool after dueTime and then every period; a period of
    /// -1 ms (Timeout.Infinite) calls back once.
    /// </summary>
    public sealed class PCLTimer : IDisposable
    {
        private readonly Timer _timer;

        public PCLTimer(Action<object> callback, object state, TimeSpan dueTime, TimeSpan period)
        {
            _timer = new Timer(s => callback(s), state, dueTime, period);
        }

        public PCLTimer(Action<object> callback, TimeSpan dueTime, TimeSpan period)
            : this(callback, null, dueTime, period)
        {
        }

        /// <summary>
        /// Times in milliseconds; Timeout.Infinite for both stops the timer.
        /// </summary>
        public void Change(int dueTime, int period)
        {
            _timer.Change(dueTime, period);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
