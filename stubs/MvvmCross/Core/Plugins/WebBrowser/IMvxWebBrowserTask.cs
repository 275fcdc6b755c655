// Stand-in for MvvmCross 4's WebBrowser plugin (MvvmCross.Plugins.WebBrowser): the task, which the platform's plugin implements.
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.WebBrowser
{
	public interface IMvxWebBrowserTask
	{
		void ShowWebPage(string url);
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		public void EnsureLoaded()
		{
			Mvx.Resolve<IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
		}
	}
}
