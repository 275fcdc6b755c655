/*
 * Loads the MvvmCross Network plugin through its PluginLoader during app bootstrap.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Network;

namespace Events.Android.Bootstrap
{
    public class NetworkPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
