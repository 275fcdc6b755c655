using System;
using System.Threading.Tasks;
using Events.Logging;
using Events.Net;
using Events.Services.Update;
using Events.Utils;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Services.LazyLoad.Loaders
{
    /// <summary>
    /// Downloads one file to a local path on the given task factory, so the factory's scheduler
    /// limits how many downloads run at once. Completed is raised whether or not the download
    /// succeeded.
    /// </summary>
    internal sealed class Loader : PriorityQueueNode, ILoader
    {
        private static readonly ILogger _logger = LoggerFactory.Create<Loader>();

        private readonly TaskFactory _taskFactory;
        private readonly IMvxFileStore _fileStore;
        private readonly bool _putToCache;

        public Loader(string url, string localPath, TaskFactory taskFactory, IMvxFileStore fileStore, bool force, bool putToCache)
        {
            Url = url;
            LocalPath = localPath;
            ForceDownload = force;
            _taskFactory = taskFactory;
            _fileStore = fileStore;
            _putToCache = putToCache;
        }

        public event EventHandler Completed;

        public string Url { get; private set; }

        public string LocalPath { get; private set; }

        /// <summary>
        /// When false, a file already at LocalPath is kept and not downloaded again.
        /// </summary>
        public bool ForceDownload { get; private set; }

        public void Start()
        {
            _taskFactory.StartNew(Load);
        }

        /// <summary>
        /// Runs synchronously inside its task, so the task holds its scheduler slot until the file
        /// is written.
        /// </summary>
        private void Load()
        {
            try
            {
                if (ForceDownload || !_fileStore.Exists(LocalPath))
                {
                    var response = Mvx.Resolve<IMvxRestClient>()
                        .MakeStreamRequestAsync(new MvxRestRequest(Url))
                        .GetAwaiter()
                        .GetResult();
                    _fileStore.WriteFile(LocalPath, stream => response.Stream.CopyTo(stream));
                }

                // The image cache is filled from the URL as well, so views showing it by URL find
                // it there.
                if (_putToCache)
                {
                    Mvx.Resolve<IMvxCacheLoader>().DownloadToCache(Url).Wait();
                }
            }
            catch (Exception ex)
            {
                _logger.Warning("Failed to load {0} to {1}: {2}", Url, LocalPath, ex.Message);
            }

            Completed?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return string.Format("[Loader: Url={0}, LocalPath={1}, Priority={2}]", Url, LocalPath, Priority);
        }
    }
}
