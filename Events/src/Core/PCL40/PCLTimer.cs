using System;
using System.Threading;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;

namespace Events.Core.PCL40
{
    /// <summary>
    /// Timer that calls back on the thread pool after dueTime and then every period; a period of
    /// -1 ms (Timeout.Infinite) calls back once. It goes by the platform's clock (a TimeProvider the
    /// platform registers), else by the system's.
    /// </summary>
    public sealed class PCLTimer : IDisposable
    {
        private readonly ITimer _timer;

        public PCLTimer(Action<object> callback, object state, TimeSpan dueTime, TimeSpan period)
        {
            var ioc = MvxSingleton<IMvxIoCProvider>.Instance;
            _timer = (ioc != null && ioc.TryResolve(out TimeProvider clock) ? clock : TimeProvider.System).CreateTimer(s => callback(s), state, dueTime, period);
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
            _timer.Change(TimeSpan.FromMilliseconds(dueTime), TimeSpan.FromMilliseconds(period));
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
