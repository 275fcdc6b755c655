/*
 * Registers DroidFileStore as the implementation of both MvvmCross file store interfaces and of
 * the app's IFileStore, as a type registration rather than a shared instance.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.File;

namespace Events.Android.Plugins.FileStore
{
	public class Plugin: IMvxPlugin
	{
		public Plugin()
		{
		}

		public void Load()
		{
			Mvx.RegisterType<IMvxFileStore, DroidFileStore>();
			Mvx.RegisterType<IMvxFileStoreAsync, DroidFileStore>();
			Mvx.RegisterType<Events.Plugins.FileStore.IFileStore, DroidFileStore>();
		}
	}
}
