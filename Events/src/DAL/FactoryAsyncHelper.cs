/*
 * Wraps a TaskFactory whose scheduler is a LimitedConcurrencyLevelTaskScheduler built from the
 * thread count, together with a cancellation source whose token callers pass into the work they
 * start; Cancel cancels that source and replaces it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Events.DAL
{
    internal sealed class FactoryAsyncHelper
    {
        private readonly TaskFactory _taskFactory;
        private CancellationTokenSource _cancellationTokenSource;

        public FactoryAsyncHelper(int threads)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            var schedulerWrapper = new LimitedConcurrencyLevelTaskScheduler(threads);
            _taskFactory = new TaskFactory(schedulerWrapper);
        }

        public CancellationToken CancellationToken
        {
            get { return _cancellationTokenSource.Token; }
        }

        public TaskFactory TaskFactory
        {
            get { return _taskFactory; }
        }

        /// <summary>
        /// Cancels the current source, disposes it, then swaps in a new one. Tokens read earlier
        /// stay cancelled, and the CancellationToken property returns an uncancelled token from
        /// then on.
        /// </summary>
        public void Cancel()
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();
        }
    }
}
