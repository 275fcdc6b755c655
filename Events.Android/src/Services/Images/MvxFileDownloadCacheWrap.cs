/*
 * Wraps the MvvmCross file download cache so that it can be prepared off the UI thread while
 * callers use it right away. StartInitialization runs the cache initializer on a thread-pool task,
 * creates the inner MvxFileDownloadCache and then sets an async reset event. HTTP requests,
 * requests made before the inner cache exists, and all Clear and ClearAll calls wait on that event
 * before forwarding.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugins.DownloadCache;
using MvvmCross.Plugins.DownloadCache.Droid;
using Nito.AsyncEx;
using Events.Utils;

namespace Events.Android.Services.Images
{
    /// <summary>
    /// Delays remote downloads and clearing until the cache has been prepared in the background,
    /// while other sources go straight to the inner cache once it is there.
    /// </summary>
    internal sealed class MvxFileDownloadCacheWrap : IMvxFileDownloadCache
    {
        private readonly MvxDownloadCacheConfiguration _configuration;
        private readonly ICacheInitializer _cacheInitializer;
        /// <summary>
        /// A manual reset event stays set once set, so every wait after initialization completes at
        /// once.
        /// </summary>
        private readonly AsyncManualResetEvent _initEvent;
        /// <summary>
        /// Null until Initialize has created the inner cache.
        /// </summary>
        private IMvxFileDownloadCache _origin;

        public MvxFileDownloadCacheWrap(MvxDownloadCacheConfiguration configuration, ICacheInitializer cache)
        {
            _configuration = configuration;
            _cacheInitializer = cache;
            _initEvent = new AsyncManualResetEvent();
        }

        // Должен вызываться в Application.OnCreate()
        public void StartInitialization()
        {
            Task.Run(() => Initialize());
        }

        private void Initialize()
        {
            _cacheInitializer.InitializeCache();
            // The initializer runs first, the inner cache is created next, and the event is set
            // last, so waiters always find _origin already assigned.
            _origin = new MvxFileDownloadCache(_configuration.CacheName, _configuration.CacheFolderPath, _configuration.MaxFiles, _configuration.MaxFileAge);
            _initEvent.Set();
        }

        public void RequestLocalFilePath(string httpSource, Action<string> success, Action<Exception> error)
        {
            if (_origin == null || (httpSource != null && httpSource.ToUpper().StartsWith("HTTP")))
                RequestLocalFilePathAfterInitialization(httpSource, success, error);
            else
                _origin.RequestLocalFilePath(httpSource, success, error);
        }

        /// <summary>
        /// The method is async void, so the caller learns the outcome only through the success and
        /// error callbacks, and these may run on a thread-pool thread.
        /// </summary>
        private async void RequestLocalFilePathAfterInitialization(string httpSource, Action<string> success, Action<Exception> error)
        {
            await _initEvent.WaitAsync().ConfigureAwait(false);
            _origin.RequestLocalFilePath(httpSource, success, error);
        }

        public async void ClearAll()
        {
            await _initEvent.WaitAsync().ConfigureAwait(false);
            _origin.ClearAll();
        }

        public async void Clear(string httpSource)
        {
            await _initEvent.WaitAsync().ConfigureAwait(false);
            _origin.Clear(httpSource);
        }
    }
}
