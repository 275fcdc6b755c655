/*
 * Exposes one event that carries AlertServiceResponseEventArgs for each received alert response.
 */
using System;

namespace Events.Services.Alert
{
    public interface IAlertServiceResponseSource
    {
        event EventHandler<AlertServiceResponseEventArgs> AlertResponseReceived;
    }
}
