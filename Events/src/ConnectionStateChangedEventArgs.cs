/*
 * Event data for a chat connection change; the status is fixed when the object is built and is
 * read through Status.
 */
using System;

namespace Events
{
    public sealed class ConnectionStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly, so no handler can change the status that other handlers see.
        /// </summary>
        private readonly ChatConnectionStatus _status;

        public ConnectionStateChangedEventArgs(ChatConnectionStatus status)
        {
            _status = status;
        }

        public ChatConnectionStatus Status
        {
            get
            {
                return _status;
            }
        }
    }
}
