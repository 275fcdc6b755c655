/*
 * Supplies a TaskFactory whose tasks all run on one shared FixedLengthQueueTaskScheduler built
 * with the value 2. A proxy view shows that scheduler in the debugger.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Events.Net;

namespace Events.Services.Update
{
    [DebuggerTypeProxy(typeof(DebugView))]
    internal sealed class ConferenceLoaderTaskExecutor : IConferenceLoaderTaskExecutor
    {
        private readonly TaskScheduler _scheduler = new FixedLengthQueueTaskScheduler(2);

        public TaskFactory TaskFactory
        {
            get
            {
                // Each get builds a new factory with no cancellation token. HideScheduler makes
                // code inside these tasks see the default scheduler as current, so tasks it
                // creates don't go to this queue.
                return new TaskFactory(new CancellationToken(), TaskCreationOptions.HideScheduler,
                                       TaskContinuationOptions.HideScheduler, _scheduler);
            }
        }

        #region DebugView

        private sealed class DebugView
        {
            private readonly ConferenceLoaderTaskExecutor _model;

            public DebugView(ConferenceLoaderTaskExecutor model)
            {
                _model = model;
            }

            public TaskScheduler Scheduler
            {
                get { return _model._scheduler; }
            }
        }
        #endregion
    }
}
