// Stand-in for MvvmCross 4's lifetime monitor (MvvmCross.Droid.Views): follows the app's activities and knows the
// one on top.
using Android.App;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform.Droid.Views;

namespace MvvmCross.Droid.Views
{
	/// <summary>
	/// The top activity is the one last created, started, restarted, resumed or given a new intent, until it is destroyed.
	/// </summary>
	public class MvxAndroidLifetimeMonitor : IMvxAndroidActivityLifetimeListener, IMvxAndroidCurrentTopActivity
	{
		private int _createdActivityCount;

		public Activity Activity { get; private set; }

		public virtual void OnCreate(Activity activity)
		{
			_createdActivityCount++;
			Activity = activity;
		}

		public virtual void OnStart(Activity activity)
		{
			Activity = activity;
		}

		public virtual void OnRestart(Activity activity)
		{
			Activity = activity;
		}

		public virtual void OnResume(Activity activity)
		{
			Activity = activity;
		}

		public virtual void OnPause(Activity activity)
		{
		}

		public virtual void OnStop(Activity activity)
		{
		}

		public virtual void OnDestroy(Activity activity)
		{
			if (Activity == activity)
				Activity = null;
			_createdActivityCount--;
		}

		public virtual void OnViewNewIntent(Activity activity)
		{
			Activity = activity;
		}
	}
}
