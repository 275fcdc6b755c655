/*
 * Serializes update work with a SynchronizationContext whose Post and Send hand callbacks to a
 * TaskFactory. The factory is backed by a scheduler with a concurrency level of one, so callbacks
 * run one at a time. Each callback is wrapped so that its exception is logged as a warning and
 * then rethrown into its task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Events.Logging;

namespace Events.Services.Update
{
    /// <summary>
    /// Update execute context is SynchronizationContext object, having own task scheduler
    /// </summary>
    internal sealed class UpdateExecuteContext : SynchronizationContext
    {
        private readonly TaskFactory _taskFactory;
        private readonly ILogger _logger;

        public UpdateExecuteContext()
        {
            var concurrentScheduler = new LimitedConcurrencyLevelTaskScheduler(1);
            _taskFactory = new TaskFactory(concurrentScheduler);
            _logger = LoggerFactory.Create<UpdateExecuteContext>();
        }
            
        private Action<object> WrapCallback(SendOrPostCallback callback)
        {
            return state =>
            {
                try
                {
                    callback(state);
                }
                catch (Exception ex)
                {
                    _logger.Warning("Failed to execute action: {0}", ex);
                    throw;
                }
            };
        }

        public override void Post (SendOrPostCallback d, object state)
        {
            // Returns without waiting, so a rethrown exception only faults a task that nothing
            // keeps.
            _taskFactory.StartNew(WrapCallback(d), state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            var task = _taskFactory.StartNew(WrapCallback(d), state);
            // Blocks the caller until the callback ends; a failure surfaces here wrapped in an
            // AggregateException.
            task.Wait();
        }
    }
}
