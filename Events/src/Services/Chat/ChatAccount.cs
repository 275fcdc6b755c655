/*
 * Bundles one chat account's credentials and server address with the connection that uses them,
 * and exposes that connection to callers as an IChatClient. Connect passes the stored hostname,
 * username, password and port to the connection. The account also owns at most one reconnect timer
 * at a time.
 */
using System;
using System.Threading.Tasks;
using Events.Core.PCL40;
using Events.Services.Chat.Client;
using Events.Services.Chat.Client.Xmpp;
using Sharp.Xmpp;

namespace Events.Services.Chat
{
    internal class ChatAccount
    {
        private readonly IChatConnection _connection;
        private PCLTimer _reconnectTimer;

        public ChatAccount(IChatConnection connection, string username, string password, string hostname, int port)
        {
            // The identifier is computed once here from the host and user name.
            Identifier = new Jid(hostname, username).ToIdentifier();
            _connection = connection;
            Username = username;
            Password = password;
            Hostname = hostname;
            Port = port;
        }

        public IChatClient Client
        {
            get
            {
                return _connection;
            }
        }

        public string Username { get; private set; }
        public string Password { get; private set; }
        public string Hostname { get; private set; }
        public string Identifier { get; private set; }

        public int Port { get; private set; }

        public void SetReconnectTimer(PCLTimer timer)
        {
            // Disposing the previous timer first keeps at most one timer alive; passing null only
            // releases the current one.
            ReleaseReconnectTimer();
            _reconnectTimer = timer;
        }

        public void ReleaseReconnectTimer()
        {
            if (_reconnectTimer != null)
            {
                _reconnectTimer.Dispose();
                _reconnectTimer = null;
            }
        }

        public async Task Connect()
        {
            await _connection.Connect(Hostname, Username, Password, Port).ConfigureAwait(false);
        }

        public async Task Disconnect()
        {
            await _connection.Disconnect().ConfigureAwait(false);
        }
    }
}
