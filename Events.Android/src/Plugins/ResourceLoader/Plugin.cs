/*
 * Makes DroidResourceLoader the IMvxResourceLoader for MvvmCross.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace Events.Android.Plugins.ResourceLoader
{
	public class Plugin: IMvxPlugin
	{
		public Plugin()
		{
		}

		public void Load()
		{
			Mvx.RegisterType<IMvxResourceLoader, DroidResourceLoader>(); 
		}
	}
}
