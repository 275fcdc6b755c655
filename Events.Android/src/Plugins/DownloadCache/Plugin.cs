using Android.Graphics;
using Events.Android.Services.Images;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.DownloadCache;
using MvvmCross.Plugins.DownloadCache.Droid;

namespace Events.Android.Plugins.DownloadCache
{
    /// <summary>
    /// The download cache of the app: the file cache is filled from the bundled initial cache in
    /// the background (from application start), and downloads wait for it; images are shown through
    /// the image cache and helper on top of it.
    /// </summary>
    public class Plugin : IMvxConfigurablePlugin
    {
        private DownloadCacheConfiguration _configuration;

        public void Configure(IMvxPluginConfiguration configuration)
        {
            _configuration = configuration as DownloadCacheConfiguration;
        }

        public void Load()
        {
            var configuration = _configuration ?? DownloadCacheConfiguration.Default;

            var fileDownloadCache = new MvxFileDownloadCacheWrap(configuration, configuration.CacheInitializer);
            Mvx.RegisterSingleton<IMvxFileDownloadCache>(fileDownloadCache);
            fileDownloadCache.StartInitialization();

            Mvx.RegisterSingleton<IMvxImageCache<Bitmap>>(() => new MvxAndroidImageCache(Mvx.Resolve<IMvxFileDownloadCache>(), configuration.MaxInMemoryFiles));
            Mvx.RegisterType<IMvxImageHelper<Bitmap>>(() => new MvxAndroidImageHelper());
        }
    }
}
