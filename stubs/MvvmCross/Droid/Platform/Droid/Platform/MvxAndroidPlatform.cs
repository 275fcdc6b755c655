// Stand-in for MvvmCross 4's Android platform services (MvvmCross.Platform.Droid.Platform): the top activity, the
// main-thread dispatcher over the main looper, and tasks that act on the current activity.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Views;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform.Droid.Platform
{
	public interface IMvxAndroidCurrentTopActivity
	{
		Activity Activity { get; }
	}

	/// <summary>
	/// Runs actions on the main looper's thread: at once when already there, else posted.
	/// </summary>
	public class MvxAndroidMainThreadDispatcher : MvxMainThreadDispatcher, IMvxMainThreadDispatcher
	{
		private Handler _handler;

		public bool RequestMainThreadAction(Action action)
		{
			if (Looper.MyLooper() == Looper.MainLooper)
			{
				Run(action);
				return true;
			}
			var handler = _handler ?? (_handler = new Handler(Looper.MainLooper));
			handler.Post(() => Run(action));
			return true;
		}

		private static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception exception)
			{
				MvxTrace.Error("Exception masked on the main thread: {0}", exception);
			}
		}
	}

	/// <summary>
	/// Base of helpers that act on the current top activity and receive the results of activities they start.
	/// </summary>
	public class MvxAndroidTask : MvxMainThreadDispatchingObject
	{
		protected void StartActivity(Intent intent)
		{
			DoOnActivity(activity => activity.StartActivity(intent));
		}

		/// <summary>
		/// The result comes back to ProcessMvxIntentResult (once, for that request code).
		/// </summary>
		protected void StartActivityForResult(int requestCode, Intent intent)
		{
			var source = Mvx.Resolve<IMvxIntentResultSource>();
			EventHandler<MvxIntentResultEventArgs> handler = null;
			handler = (sender, result) =>
			{
				if (result.RequestCode != requestCode)
					return;
				source.Result -= handler;
				ProcessMvxIntentResult(result);
			};
			source.Result += handler;
			DoOnActivity(activity => activity.StartActivityForResult(intent, requestCode));
		}

		protected virtual void ProcessMvxIntentResult(MvxIntentResultEventArgs result)
		{
		}

		protected void DoOnActivity(Action<Activity> action, bool ensureOnMainThread = true)
		{
			var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
			if (activity == null)
			{
				MvxTrace.Warning("No current top activity to act on");
				return;
			}
			if (ensureOnMainThread)
				activity.RunOnUiThread(() => action(activity));
			else
				action(activity);
		}
	}
}
