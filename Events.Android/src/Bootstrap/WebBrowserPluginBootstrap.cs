/*
 * Loads the MvvmCross WebBrowser plugin through its PluginLoader during app bootstrap.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.WebBrowser;

namespace Events.Android.Bootstrap
{
    public class WebBrowserPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
