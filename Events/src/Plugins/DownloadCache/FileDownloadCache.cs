/*
 * Wraps MvvmCross's file download cache so it can be used at once while a preparation step runs in
 * the background. The constructor starts that step on a thread-pool task. When the step finishes,
 * whether or not it threw, the real cache is built and an event is set. Each public call waits for
 * that event before forwarding, so early calls are delayed rather than reaching a null cache.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugins.DownloadCache;
using MvvmCross.Platform.Platform;
using Nito.AsyncEx;
using Events.Utils;

namespace Events.Plugins.DownloadCache
{
    public class FileDownloadCache : IMvxFileDownloadCache
    {
        private readonly ICacheInitializer _cacheInitializer;
        /// <summary>
        /// Starts unset and stays set once signalled, so calls made after initialization pass
        /// straight through.
        /// </summary>
        private readonly AsyncManualResetEvent _cacheInitilizedEvent;

        readonly string _cacheName;
        readonly string _cacheFolder;
        readonly int _maxFileCount;
        readonly TimeSpan _maxFileAge;

        MvxFileDownloadCache _cache;

        public FileDownloadCache(string cacheName, string cacheFolder, int maxFileCount, TimeSpan maxFileAge, ICacheInitializer cacheInitializer)
        {
            _cacheInitializer = cacheInitializer;
            _cacheInitilizedEvent = new AsyncManualResetEvent(false);

            _cacheName = cacheName;
            _cacheFolder = cacheFolder;
            _maxFileCount = maxFileCount;
            _maxFileAge = maxFileAge;

            InitializeCache();
        }

        async void InitializeCache()
        {
            try
            {
                // A failing initializer is only logged, so the cache is still created and waiting
                // callers are released.
                await Task.Run(() => _cacheInitializer.InitializeCache()).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                MvxTrace.Error("Cannot initialize cache. Error: {0}", exception.Message);
                MvxTrace.Trace("Stack trace: {0}", exception.StackTrace);
            }
            _cache = new MvxFileDownloadCache(_cacheName, _cacheFolder, _maxFileCount, _maxFileAge);
            _cacheInitilizedEvent.Set();
        }

        public async void Clear(string httpSource)
        {
            await _cacheInitilizedEvent.WaitAsync().ConfigureAwait(false);
            _cache.Clear(httpSource);
        }

        public async void ClearAll()
        {
            await _cacheInitilizedEvent.WaitAsync().ConfigureAwait(false);
            _cache.ClearAll();
        }

        /// <summary>
        /// Because of ConfigureAwait(false), the callbacks may run on any thread, not the caller's
        /// context.
        /// </summary>
        public async void RequestLocalFilePath(string httpSource, Action<string> success, Action<Exception> error)
        {
            await _cacheInitilizedEvent.WaitAsync().ConfigureAwait(false);
            _cache.RequestLocalFilePath(httpSource, success, error);
        }
    }
}
