/*
 * Loads the MvvmCross ResourceLoader plugin using the app's own Android ResourceLoader plugin
 * implementation.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.ResourceLoader;

namespace Events.Android.Bootstrap
{
    public class ResourceLoaderPluginBootstrap : MvxLoaderPluginBootstrapAction<PluginLoader, Plugins.ResourceLoader.Plugin>
    {
    }
}
