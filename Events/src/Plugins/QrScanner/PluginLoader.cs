/*
 * Offers a shared Instance whose EnsureLoaded resolves the MvvmCross plugin manager and asks it to
 * load the platform adaptation registered for this loader type.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace Events.Plugins.QrScanner
{
    public sealed class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public PluginLoader()
        {
        }

        public void EnsureLoaded()
        {
            Mvx.Resolve<IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
        }
    }
}
