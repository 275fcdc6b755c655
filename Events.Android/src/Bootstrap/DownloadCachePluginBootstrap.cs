/*
 * Loads the MvvmCross DownloadCache plugin with the app's own Android implementation, after making
 * sure the MvvmCross File plugin is loaded first.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.DownloadCache;

namespace Events.Android.Bootstrap
{
    public class DownloadCachePluginBootstrap : MvxLoaderPluginBootstrapAction<PluginLoader, Events.Android.Plugins.DownloadCache.Plugin>
    {
        protected override void Load (IMvxPluginManager manager)
        {
            var loader = MvvmCross.Plugins.File.PluginLoader.Instance;
            loader.EnsureLoaded();

            // Runs only after the File plugin loader returns, so the download cache is never
            // loaded first.
            base.Load (manager);
        }
    }
}
