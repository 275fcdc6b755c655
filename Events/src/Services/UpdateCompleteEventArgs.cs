/*
 * Event data that carries the status of a finished update, fixed when it is built.
 */
using System;

namespace Events.Services
{
    public sealed class UpdateCompleteEventArgs : EventArgs
    {
        public UpdateCompleteEventArgs(UpdateStatus status)
        {
            Status = status;
        }

        public UpdateStatus Status { get; private set; }
    }
}
