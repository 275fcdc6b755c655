/*
 * Extends the base download-cache configuration with a replaceable cache initializer, which the
 * constructor builds from the inherited cache folder path and cache name, and exposes one shared
 * default instance.
 */
using Events.Android.Utils;
using Events.Utils;
using MvvmCross.Plugins.DownloadCache.Droid;

namespace Events.Android.Plugins.DownloadCache
{
    /// <summary>
    /// Configurates <see cref="MvvmCross.Plugins.DownloadCache"/> plugin.
    /// </summary>
    public class DownloadCacheConfiguration : MvxDownloadCacheConfiguration
    {
        public static readonly DownloadCacheConfiguration Default = new DownloadCacheConfiguration();

        public DownloadCacheConfiguration()
        {
            CacheInitializer = new AndroidCacheInitializer(CacheFolderPath, CacheName);
        }

        public ICacheInitializer CacheInitializer { get; set; }
    }
}
