/*
 * Loads the MvvmCross Json plugin through its PluginLoader during app bootstrap.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Json;

namespace Events.Android.Bootstrap
{
    public class JsonPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
