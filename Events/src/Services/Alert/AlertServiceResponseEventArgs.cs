/*
 * Carries an alert reply: the request id, the numeric response code and, optionally, the request's
 * bundle.
 */
using System;
using MvvmCross.Core.ViewModels;

namespace Events.Services.Alert
{
    public sealed class AlertServiceResponseEventArgs : EventArgs
    {
        public AlertServiceResponseEventArgs(string requestId, int responseCode)
        {
            RequestId = requestId;
            ResponseCode = responseCode;
        }

        public string RequestId { get; }

        /// <summary>
        /// Settable unlike the other two, so it can be given in an object initializer after
        /// construction.
        /// </summary>
        public IMvxBundle RequestBundle { get; set; }

        public int ResponseCode { get; }
    }
}
