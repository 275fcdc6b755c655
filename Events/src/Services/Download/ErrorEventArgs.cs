/*
 * Event arguments that carry one exception, set at construction and returned by GetException.
 */
using System;

namespace Events.Services.Download
{
    public class ErrorEventArgs : EventArgs
    {
        readonly Exception _exception;

        public ErrorEventArgs(Exception exception)
        {
            _exception = exception;
        }

        public Exception GetException()
        {
            return _exception;
        }
    }
}
