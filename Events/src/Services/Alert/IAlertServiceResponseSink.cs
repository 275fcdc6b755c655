/*
 * Receives an alert's response code, along with its request id and bundle.
 */
using MvvmCross.Core.ViewModels;

namespace Events.Services.Alert
{
    public interface IAlertServiceResponseSink
    {
        void ReceiveAlertResponse(string requestId, IMvxBundle requestBundle, int responseCode);
    }
}
