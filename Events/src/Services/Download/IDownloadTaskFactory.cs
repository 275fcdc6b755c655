/*
 * Creates download tasks from a url and file name, and stores or fetches them by string key.
 */
namespace Events.Services.Download
{
    public interface IDownloadTaskFactory
    {
        void SetTask(string key, IDownloadAsyncTask task);
        IDownloadAsyncTask GetTask(string key);

        IDownloadAsyncTask CreateTask(string url, string fileName);
    }
}
