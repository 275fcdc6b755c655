/*
 * Event data for chat client errors; Exception is settable and stays null until set.
 */
using System;

namespace Events.Services.Chat.Client
{
    public class ErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
}
