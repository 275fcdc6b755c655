/*
 * Creates download tasks that all share one TaskFactory, whose scheduler is built with a
 * concurrency level of 3, so further downloads wait until a running one frees a slot.
 */
using System.Threading.Tasks;
using Events.Services.Download;

namespace Events.Android.Services.Download
{
    public sealed class DownloadTaskFactory : BaseDownloadTaskFactory
    {
        private readonly TaskFactory _taskFactory = new TaskFactory(new LimitedConcurrencyLevelTaskScheduler(3));

        public override IDownloadAsyncTask CreateTask(string url, string fileName)
        {
            return new DownloadAsyncTask(url, fileName, _taskFactory);
        }
    }
}
