/*
 * Loads the MvvmCross Color plugin through its PluginLoader during app bootstrap.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Color;

namespace Events.Android.Bootstrap
{
    public class ColorPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
