// Stand-in for MvvmCross 4's ResourceLoader plugin on Android (MvvmCross.Plugins.ResourceLoader.Droid): resources
// are the app's assets.
using System;
using System.IO;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.ResourceLoader.Droid
{
	public class MvxAndroidResourceLoader : MvxResourceLoader
	{
		public override void GetResourceStream(string resourcePath, Action<Stream> streamAction)
		{
			using (var stream = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.Assets.Open(resourcePath))
				streamAction(stream);
		}
	}

	public class Plugin : IMvxPlugin
	{
		public void Load()
		{
			Mvx.RegisterType<IMvxResourceLoader, MvxAndroidResourceLoader>();
		}
	}
}
