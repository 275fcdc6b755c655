/*
 * Turns a platform alert into an awaitable yes/no answer. Each call subscribes a handler to the
 * shared response source and shows a dialog fragment tagged with a fresh request id. Its task
 * completes when a response with that id arrives.
 */
namespace Events.Android.PlatformBridge.Alert
{
    using System;
    using System.Threading.Tasks;
    using IOC;
    using Events.Logging;
    using Events.PlatformBridge;
    using Events.Services.Alert;
    using MvvmCross.Platform.Droid.Platform;
    using Services.Alert;

    /// <summary>
    /// Shows the question as an alert with the two buttons and completes with the one it was
    /// closed with; any close other than the positive button counts as negative.
    /// </summary>
    [Implementation(Scope = Scope.Singleton)]
    internal sealed class ConfirmationService : BaseAlertService, IConfirmationService
    {
        private readonly IAlertServiceResponseSource _responses;

        public ConfirmationService(
            IMvxAndroidCurrentTopActivity topActivity,
            ILogger logger,
            IAlertServiceResponseSource responses)
            : base(topActivity, logger)
        {
            _responses = responses;
        }

        Task<ConfirmationResult> IConfirmationService.ShowConfirmationDialogAsync(string title, string message, string positiveText, string negativeText)
        {
            // A new id per call lets several open dialogs share one response event, since the
            // handler ignores responses meant for other requests.
            var requestId = Guid.NewGuid().ToString();
            var result = new TaskCompletionSource<ConfirmationResult>();
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            EventHandler<AlertServiceResponseEventArgs> handler = null;
            handler = (sender, e) =>
            {
                if (e.RequestId != requestId)
                {
                    return;
                }
                // Unsubscribing on the matching response means the singleton source stops calling
                // this handler once the dialog has answered.
                _responses.AlertResponseReceived -= handler;
                // Only response code 1 maps to Positive; a code of 0 or 2, for example, gives
                // Negative.
                result.TrySetResult(e.ResponseCode == 1 ? ConfirmationResult.Positive : ConfirmationResult.Negative);
            };
            // Subscribing before the alert is shown means a response cannot arrive before the
            // handler is listening.
            _responses.AlertResponseReceived += handler;
            ShowAlert(DialogAlertFragment.Create(title, message, positiveText, negativeText, null, requestId, null));
            return result.Task;
        }
    }
}
