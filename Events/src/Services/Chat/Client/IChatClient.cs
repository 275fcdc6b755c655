/*
 * A chat client contract: contacts are fetched, added, accepted, refused and removed, and messages
 * are sent, all as tasks, while events report errors, sent and received messages, status changes,
 * contact list changes and connection changes. IChatConnection, being internal, can be named only
 * inside this assembly; it adds Connect and Disconnect on top of the public client.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;


namespace Events.Services.Chat.Client
{
    public interface IChatClient
    {
        Task<IReadOnlyList<IUser>> GetContacts();
        Task AddContact(string identifier, string name = null);
        Task AcceptContact(string identifier, string name);
        Task RefuseContact(string identifier);
        Task RemoveContact(string identifier);
        /// <summary>
        /// One overload takes an IUser, the other a bare user id string; both also carry a userInfo
        /// string.
        /// </summary>
        Task SendMessage(IUser user, string message, string userInfo);
        Task SendMessage(string userId, string message, string userInfo);

        bool IsConnected { get; }
        event EventHandler<ErrorEventArgs> OnErrorOccured;
        event EventHandler<MessageEventArgs> OnMessageSent;
        event EventHandler<MessageEventArgs> OnMessageReceived;
        event EventHandler<StatusChangedEventArgs> OnStatusChanged;
        event EventHandler<ContactListChangedEventArgs> OnContactListChanged;
        event EventHandler<ConnectionStateChangedEventArgs> OnConnectionStateChanged;
    }

    internal interface IChatConnection : IChatClient
    {

        Task Connect(string hostname, string username, string password, int port);
        Task Disconnect();
    }
}
