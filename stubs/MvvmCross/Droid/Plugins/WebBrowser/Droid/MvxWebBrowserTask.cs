// Stand-in for MvvmCross 4's WebBrowser plugin on Android (MvvmCross.Plugins.WebBrowser.Droid): a web page is shown
// by starting a VIEW intent for its URL.
using Android.Content;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.WebBrowser.Droid
{
	public class MvxWebBrowserTask : MvxAndroidTask, IMvxWebBrowserTask
	{
		public void ShowWebPage(string url)
		{
			StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
		}
	}

	public class Plugin : IMvxPlugin
	{
		public void Load()
		{
			Mvx.RegisterType<IMvxWebBrowserTask, MvxWebBrowserTask>();
		}
	}
}
