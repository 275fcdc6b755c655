// Stand-in for MvvmCross 4's activity lifetime listener (MvvmCross.Droid.Platform): told of every MvvmCross
// activity's lifecycle.
using Android.App;

namespace MvvmCross.Droid.Platform
{
	public interface IMvxAndroidActivityLifetimeListener
	{
		void OnCreate(Activity activity);
		void OnStart(Activity activity);
		void OnRestart(Activity activity);
		void OnResume(Activity activity);
		void OnPause(Activity activity);
		void OnStop(Activity activity);
		void OnDestroy(Activity activity);
		void OnViewNewIntent(Activity activity);
	}
}
