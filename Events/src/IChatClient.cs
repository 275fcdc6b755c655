/*
 * Declares the event arguments for chat connection and error notifications, and the asynchronous
 * contract a chat client offers: a connection-state event, contact-list operations addressed by
 * jid string, message sending and presence.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Events
{
    public sealed class ConnectionStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only, so handlers cannot change the
        /// reported status.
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

namespace Events.Services.Chat.Client
{
    public class ErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }

    public interface IChatClient
    {
        event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        Task Disconnect();

		Task<IReadOnlyList<IUser>> GetContacts();

        Task RemoveContact(string jid);

        Task AddContact(string jid, string name = null);

        Task AcceptContact(string jid);

        Task RejectContact(string jid);

        Task RequestContact(string jid);

        Task DenyContact(string jid);

        Task BlockContact(string jid);

        Task UnblockContact(string jid);

        Task SendMessage(string to, string message, MessageDeliveredCallback onDelivered = null);

        /// <summary>
        /// Unlike the other operations, this returns no task, so callers cannot await it or observe
        /// when it completes.
        /// </summary>
        void SetPresence(UserStatus status);
    }
}
