/*
 * Plugin loader that asks the MvvmCross plugin manager to load the platform-specific part of this
 * GoogleMap plugin.
 */
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Platform.Platform;
using MvvmCross.Core.ViewModels;

namespace Events.Plugins.GoogleMap
{
    public sealed class PluginLoader : IMvxPluginLoader
    {
        /// <summary>
        /// Shared instance; the public constructor still allows others to be created.
        /// </summary>
        public static readonly PluginLoader Instance = new PluginLoader();

        public PluginLoader()
        {
            
        }

        public void EnsureLoaded()
        {
            var manager = Mvx.Resolve<IMvxPluginManager>();
            // The generic argument names this loader type, so the manager looks up the adaptation
            // registered for it.
            manager.EnsurePlatformAdaptionLoaded<PluginLoader> ();
        }
    }
}
