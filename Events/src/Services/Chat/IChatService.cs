/*
 * Manages chat clients by username: one user can be connected or disconnected, and that user's
 * client or identifier fetched; ConnectAll and DisconnectAll act on all of them at once. It also
 * lists chat plugins and has an Initialize call.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Events.Services.Chat.Client;
using Events.Services.Chat.Plugins;


namespace Events.Services.Chat
{
    public interface IChatService
    {
        IReadOnlyList<ChatPlugin> Plugins { get; }
        void ConnectUser(string username, string password, string hostname, int port);
        void DisconnectUser(string username);
        IChatClient GetChatClient(string username);
        string GetUserIdentifier(string username);
        void Initialize();
        Task ConnectAll();
        Task DisconnectAll();
    }
}
