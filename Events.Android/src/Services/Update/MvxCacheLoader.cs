/*
 * Warms the MvvmCross image download cache for a URL and reports the outcome as a bool.
 */
using Android.Graphics;
using Events.Logging;
using MvvmCross.Plugins.DownloadCache;
using System;
using System.Threading.Tasks;
using Events.IOC;

namespace Events.Android.Services.Update
{
    [Implementation(Scope = Events.IOC.Scope.Singletone)]
    internal sealed class MvxCacheLoader : Events.Services.Update.IMvxCacheLoader
    {
        private readonly IMvxImageCache<Bitmap> _mvxCache;

        public MvxCacheLoader(IMvxImageCache<Bitmap> mvxCache)
        {
            this._mvxCache = mvxCache;
        }

        public async Task<bool> DownloadToCache(string url)
        {
            try
            {
                // Any exception from the request is caught and reported as false; true means the
                // image request finished.
                await this._mvxCache.RequestImage(url).ConfigureAwait(false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }        
    }
}
