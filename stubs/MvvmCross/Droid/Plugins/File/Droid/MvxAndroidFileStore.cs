// Stand-in for MvvmCross 4's File plugin on Android (MvvmCross.Plugins.File.Droid): the file store rooted at the
// app's files folder.
using System.IO;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.File.Droid
{
	/// <summary>
	/// Relative paths are taken below the app's FilesDir (looked up on first use); rooted paths stay as they are.
	/// </summary>
	public class MvxAndroidFileStore : MvxIoFileStoreBase
	{
		protected override string FullPath(string path)
		{
			if (string.IsNullOrEmpty(BasePath))
				BasePath = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.FilesDir.Path;
			return Path.Combine(BasePath, path);
		}
	}

	public class Plugin : IMvxPlugin
	{
		public void Load()
		{
			Mvx.RegisterType<IMvxFileStore, MvxAndroidFileStore>();
			Mvx.RegisterType<IMvxFileStoreAsync, MvxAndroidFileStore>();
		}
	}
}
