using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;

namespace Events.Android.Bootstrap
{
    /// <summary>
    /// Installs a plugin for in-app messaging.
    /// </summary>
    public class MessengerPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
