/*
 * Loads the MvvmCross ThreadUtils plugin through its PluginLoader during app bootstrap.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.ThreadUtils;

namespace Events.Android.Bootstrap
{
    public class ThreadUtilsPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
