/*
 * Makes Loader instances behind ILoader and passes each argument through unchanged; no download
 * begins until the caller calls Start.
 */
using System.Threading.Tasks;
using MvvmCross.Plugins.File;

namespace Events.Services.LazyLoad.Loaders
{
    internal static class LoaderFactory
    {
        public static ILoader CreateLoader(string url, string localPath, TaskFactory taskFactory, IMvxFileStore fileStore, bool force, bool putToCache)
        {
            return new Loader(url, localPath, taskFactory, fileStore, force, putToCache);
        }
    }
}
