/*
 * Turns a received alert reply into an AlertServiceResponseEventArgs and raises it to subscribers,
 * acting as both the sink and the source.
 */
using System;
using MvvmCross.Core.ViewModels;

namespace Events.Services.Alert
{
    public class AlertServiceResponseRouter : IAlertServiceResponseSink, IAlertServiceResponseSource
    {
        public event EventHandler<AlertServiceResponseEventArgs> AlertResponseReceived;

        public void ReceiveAlertResponse(string requestId, IMvxBundle requestBundle, int responseCode)
        {
            var args = new AlertServiceResponseEventArgs(requestId, responseCode) { RequestBundle = requestBundle };
            // With no subscribers the reply is dropped; the event args built above go unused.
            if (AlertResponseReceived == null)
                return;
            AlertResponseReceived(this, args);
        }
    }
}
