/*
 * Hooks the Android push-notifications plugin into MvvmCross plugin loading by pairing the shared
 * plugin loader with the Android implementation.
 */
using Events.Plugins.PushNotifications;
using MvvmCross.Platform.Plugins;

namespace Events.Android.Bootstrap
{
    public class PushNotificationsPluginBootstrap
        : MvxLoaderPluginBootstrapAction<Events.Plugins.PushNotifications.PluginLoader, Events.Android.Plugins.PushNotifications.Plugin>
    {
    }
}
