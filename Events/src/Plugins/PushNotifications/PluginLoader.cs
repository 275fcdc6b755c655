/*
 * MvvmCross plugin entry point: EnsureLoaded asks the resolved plugin manager to load the platform
 * adaptation registered for this loader type.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace Events.Plugins.PushNotifications
{
	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		public PluginLoader()
		{
		}

		public void EnsureLoaded()
		{
			var manager = Mvx.Resolve<IMvxPluginManager>();
			manager.EnsurePlatformAdaptionLoaded<PluginLoader>();
		}
	}
}
