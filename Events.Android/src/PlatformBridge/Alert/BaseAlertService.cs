/*
 * Base class for alert services that show an alert through the support fragment manager of the
 * current top activity.
 */
namespace Events.Android.PlatformBridge.Alert
{
    using global::Android.Support.V4.App;
    using Events.Logging;

    using MvvmCross.Platform.Droid.Platform;

    using Activity = global::Android.App.Activity;
    using global::Android.OS;
    using global::Android.Support.V7.App;

    internal abstract class BaseAlertService
	{
	    private readonly IMvxAndroidCurrentTopActivity _topActivity;
	    private readonly ILogger _logger;
        
	    protected BaseAlertService(
			IMvxAndroidCurrentTopActivity topActivity,
			ILogger logger)
		{
			_topActivity = topActivity;
		    _logger = logger;
		}

		protected Activity TopActivity { get { return _topActivity.Activity; } }

	    protected void ShowAlert(IAlert alert)
	    {
	        // There are three cases. A FragmentActivity shows the alert. Any other activity only
	        // logs a warning, and nothing is shown. With no activity, the same call is reposted to
	        // the main looper with zero delay and retried until an activity appears.
	        Activity activity = _topActivity.Activity;
	        if (activity != null)
	        {
	            if (activity is FragmentActivity)
	            {
	                FragmentActivity fragmentActivity = activity as FragmentActivity;
	                alert.Show(fragmentActivity.SupportFragmentManager);
	                return;
	            }

	            _logger.Warning("Can show alert in fragmen activity only");
	        }
	        else
	        {
	            // The retry runs on the main thread, so a call made from another thread also ends
	            // up there.
	            using (Handler handler = new Handler(Looper.MainLooper))
	            {
	                handler.PostDelayed(
	                    () =>
	                    {
	                        ShowAlert(alert);
	                    }, 0);
	                return;
	            }
	        }
	    }
	}
}
