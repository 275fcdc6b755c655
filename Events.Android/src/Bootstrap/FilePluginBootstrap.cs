/*
 * Binds the MvvmCross File plugin to the app's FileStore plugin; the empty PreLoad skips the base
 * pre-load step.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.File;

namespace Events.Android.Bootstrap
{
    public class FilePluginBootstrap : MvxLoaderPluginBootstrapAction<PluginLoader, Plugins.FileStore.Plugin>
    {
        protected override void PreLoad(IMvxPluginManager manager)
        {
        }
    }
}
