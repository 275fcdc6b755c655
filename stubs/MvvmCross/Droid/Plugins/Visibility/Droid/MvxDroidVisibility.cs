// Stand-in for MvvmCross 4's Visibility plugin on Android (MvvmCross.Plugins.Visibility.Droid): visibility as ViewStates.
using Android.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Visibility.Droid
{
	public class MvxDroidVisibility : IMvxNativeVisibility
	{
		public object ToNative(MvxVisibility visibility)
		{
			return visibility == MvxVisibility.Visible ? ViewStates.Visible : ViewStates.Gone;
		}
	}

	public class Plugin : IMvxPlugin
	{
		public void Load()
		{
			Mvx.RegisterSingleton<IMvxNativeVisibility>(new MvxDroidVisibility());
		}
	}
}
