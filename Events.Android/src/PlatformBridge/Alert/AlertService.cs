/*
 * Shows a simple informational dialog with a single positive button, labelled either with the
 * shared OK text or with the given text.
 */
namespace Events.Android.PlatformBridge.Alert
{
    using IOC;
    using Events.Logging;
    using MvvmCross.Platform.Droid.Platform;
    using Events.PlatformBridge;
    using Services.Alert;

    [Implementation(Scope = Scope.Singleton)]
    internal sealed class AlertService : BaseAlertService, IAlertService
	{
        public AlertService(
			IMvxAndroidCurrentTopActivity topActivity,
			ILogger logger)
            : base(topActivity, logger)
		{}

		void IAlertService.Show(string title, string message)
		{
            // No request id or bundle is passed, so a click reaches the response sink with null
            // values for both and code 1.
            ShowAlert(DialogAlertFragment.Create(title, message, Strings.Common_OK, null, null, null, null));
		}

		void IAlertService.Show(string title, string message, string positiveButton)
		{
            ShowAlert(DialogAlertFragment.Create(title, message, positiveButton, null, null, null, null));
		}
	}
}
