/*
 * Registers the Android GoogleMap plugin with MvvmCross, which loads it through this plugin's
 * loader type.
 */
using Events.Android.Plugins.GoogleMap;
using Events.Plugins.GoogleMap;
using MvvmCross.Platform.Plugins;

namespace Events.Android.Bootstrap
{
    public class GoogleMapPluginBootstrap : MvxLoaderPluginBootstrapAction<PluginLoader, Plugin>
    {
        public GoogleMapPluginBootstrap() { }
    }
}
