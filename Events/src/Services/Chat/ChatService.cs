/*
 * Manages chat accounts keyed by username: each account wraps a connection resolved from the
 * container, and the service connects it, hands its sent and received messages to every plugin
 * found in this assembly, and reconnects it after errors or network changes. Accounts enter
 * through Initialize, which replays stored accounts, or ConnectUser, which also persists the new
 * one, and both go through EstablishNewUserConnection. ConnectToChat and DisconnectFromChat carry
 * the connects and disconnects made by the handlers and user methods, and both release the
 * account's pending retry timer before acting. A failed connect schedules a one-shot retry after
 * 30 seconds. The _accounts dictionary is the state shared by all of these paths.
 */
using Events.Core.PCL40;
using Events.DAL;
using Events.IOC;
using Events.Logging;
using Events.Net.Reachability;
using Events.Services.Chat.Client;
using Events.Services.Chat.Plugins;
using Events.Utils;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Events.Services.Chat
{
    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    class ChatService : IChatService
    {
        private readonly ReadOnlyCollection<ChatPlugin> _plugins;
        /// <summary>
        /// A ConcurrentDictionary, so event handlers and timer callbacks on other threads can
        /// enumerate it while accounts are added or removed.
        /// </summary>
        private readonly IDictionary<String, ChatAccount> _accounts = new ConcurrentDictionary<String, ChatAccount>();
        private readonly INetworkReachability _reachability;
        private readonly IChatAccountsAccessor _accountsAccessor;
        private readonly ILogger _logger;
        private PCLTimer _connectAllTimer;

        public ChatService(INetworkReachability reachability, IChatAccountsAccessor accountsAccessor, ILogger logger)
        {
            var assembly = GetType().GetTypeInfo().Assembly;
            // Every creatable type in this assembly that derives from ChatPlugin is built through
            // the MvvmCross IoC container, so its constructor dependencies are injected.
            var pluginsList = assembly.CreatableTypes().Where(t => typeof(ChatPlugin).IsAssignableFrom(t)).Select(Mvx.IocConstruct).Cast<ChatPlugin>().ToList();
            _plugins = new ReadOnlyCollection<ChatPlugin>(pluginsList);
            _accountsAccessor = accountsAccessor;
            _reachability = reachability;
            _logger = logger;

            // Subscribes OnReachabilityChanged to the reachability ReachabilityChanged event. The
            // helper is given the subscribe and unsubscribe delegates, and the handler receives
            // the service as t.
            this.SetAnyHandler<ChatService, INetworkReachability, NetworkReachabilityStatusChangedEventArgs>(_reachability, (s, e) => s.ReachabilityChanged += e, (s, e) => s.ReachabilityChanged -= e,
                (t, s, e) => t.OnReachabilityChanged(s, e));
        }

        /// <summary>
        /// Stored accounts are connected one at a time, in the order the accessor returns them. As
        /// async void, any exception is not observed by the caller.
        /// </summary>
        public async void Initialize()
        {
            var accounts = await _accountsAccessor.GetAccounts();
            foreach (var account in accounts)
            {
                await EstablishNewUserConnection(account.Username, account.Password, account.Hostname, account.Port).ConfigureAwait(false);
            }
        }

        public IReadOnlyList<ChatPlugin> Plugins { get { return _plugins; } }

        public async void ConnectUser(String username, String password, String hostname, Int32 port)
        {
            // A username already registered is ignored, so a repeated call opens no second
            // connection and stores no duplicate account.
            if (_accounts.ContainsKey(username))
            {
                return;
            }
            await EstablishNewUserConnection(username, password, hostname, port).ConfigureAwait(false);
            // ConnectToChat catches connection failures, so the account is saved even when the
            // first connect fails and is left to the retry timer.
            await _accountsAccessor.AddAccount(username, password, hostname, port).ConfigureAwait(false);
        }

        public async void DisconnectUser(String username)
        {
            if (!_accounts.ContainsKey(username))
            {
                return;
            }

            var chat = _accounts[username].Client;
            // Handlers are detached first, so messages or errors raised while disconnecting reach
            // no plugin and trigger no reconnect.
            chat.OnMessageSent -= ChatConnection_OnMessageSent;
            chat.OnMessageReceived -= ChatConnection_OnMessageReceived;
            chat.OnErrorOccured -= ChatConnection_OnErrorOccured;

            await _accountsAccessor.RemoveAccount(username).ConfigureAwait(false);
            await DisconnectFromChat(username).ConfigureAwait(false);
            // Removal comes last, because DisconnectFromChat must still find the account in
            // _accounts to release its timer and close it.
            _accounts.Remove(username);
        }

        public IChatClient GetChatClient(String username)
        {
            ChatAccount chatAcc;
            // Returns null for a username with no account.
            return _accounts.TryGetValue(username, out chatAcc) ? chatAcc.Client : null;
        }

        public String GetUserIdentifier(String username)
        {
            ChatAccount chatAcc;
            return _accounts.TryGetValue(username, out chatAcc) ? chatAcc.Identifier : null;
        }

        private async void ChatConnection_OnErrorOccured(object sender, ErrorEventArgs e)
        {
            _logger.Debug("Connection interrupted: {0}. Retry immediatly", e.Exception.Message);

            // Finds the account whose client raised the error by reference, then disconnects it
            // and tries again at once. If that attempt fails, ConnectToChat schedules the
            // 30-second retry.
            var pair = _accounts.FirstOrDefault(p => p.Value.Client == sender);
            await DisconnectFromChat(pair.Key).ConfigureAwait(false);
            await ConnectToChat(pair.Key).ConfigureAwait(false);
        }

        private void ChatConnection_OnMessageSent(object sender, MessageEventArgs e)
        {
            // Each plugin receives the client that sent the message. An exception from one plugin
            // is logged and does not stop the rest.
            PerformPluginsAction(_plugins, plugin =>
                plugin.OnMessageSent((IChatClient)sender, e.Message));
        }

        private void ChatConnection_OnMessageReceived(object sender, MessageEventArgs e)
        {
            PerformPluginsAction(_plugins, plugin =>
                plugin.OnMessageReceived((IChatClient)sender, e.Message));
        }

        /// <summary>
        /// Reachable connects every account; any other status disconnects every account, which also
        /// cancels their pending retries. Accounts are handled one after another.
        /// </summary>
        private async void OnReachabilityChanged(object sender, NetworkReachabilityStatusChangedEventArgs e)
        {
            if (e.Status == NetworkStatus.Reachable)
            {
                foreach (var username in _accounts.Keys)
                {
                    await ConnectToChat(username).ConfigureAwait(false);
                }
            }
            else
            {
                foreach (var username in _accounts.Keys)
                {
                    await DisconnectFromChat(username).ConfigureAwait(false);
                }
            }
        }

        private static void PerformPluginsAction(IList<ChatPlugin> plugins, Action<ChatPlugin> action)
        {
            foreach (var p in plugins)
            {
                try
                {
                    action.Invoke(p);
                }
                catch (Exception ex)
                {
                    // The method is static and cannot use _logger, so a logger is created here.
                    var logger = LoggerFactory.Create<ChatService>();
                    logger.Error("Error when executing plugin method. Plugin: {0}; Trace:\n{1}", p.GetType().Name, ex);
                }
            }
        }

        private async Task EstablishNewUserConnection(String username, String password, String hostname, Int32 port)
        {
            if (_accounts.ContainsKey(username))
            {
                return;
            }

            var chat = Mvx.Resolve<IChatConnection>();
            // The account is registered before connecting because ConnectToChat looks it up by
            // username. Events are subscribed only after that first attempt returns, whether or
            // not it succeeded.
            _accounts[username] = new ChatAccount(chat, username, password, hostname, port);
            await ConnectToChat(username).ConfigureAwait(false);

            chat.OnMessageSent += ChatConnection_OnMessageSent;
            chat.OnMessageReceived += ChatConnection_OnMessageReceived;
            chat.OnErrorOccured += ChatConnection_OnErrorOccured;
        }

        private async Task ConnectToChat(String username)
        {
            ChatAccount account;
            // Unknown usernames and already-connected clients return at once, so repeated
            // reachability events or retries never reconnect a live connection.
            if (!_accounts.TryGetValue(username, out account) || (account.Client != null && account.Client.IsConnected))
            {
                return;
            }
            // Clears any pending retry, so an account holds at most one timer.
            account.ReleaseReconnectTimer();

            try
            {
                _logger.Debug("Begin connection");
                // When offline, this throws, and the catch below schedules a retry instead of a
                // connect attempt.
                _reachability.ThrowIfNetworkIsUnreachable();
                await account.Connect().ConfigureAwait(false);
                _logger.Debug("Connected successfully");
            }
            catch (Exception ex)
            {
                _logger.Debug("Chat connection failed: {0}. Scheduling long retry.", ex.Message);
                // Due after 30 s with a period of -1 ms, so the timer fires once. Its callback
                // calls ConnectToChat again, which on failure schedules another timer, giving a
                // retry every 30 s until one succeeds or the account is disconnected.
                account.SetReconnectTimer(new PCLTimer(async state => await ConnectToChat(username).ConfigureAwait(false), TimeSpan.FromSeconds(30), TimeSpan.FromMilliseconds(-1)));
            }
        }

        private async Task DisconnectFromChat(String username)
        {
            ChatAccount account;
            if (!_accounts.TryGetValue(username, out account))
            {
                _logger.Warning("[WARNING] DisconnectFromChat called, but account not found!");
                return;
            }
            // The timer is released even when already disconnected, so an account dropped for lost
            // network stops retrying until reachability returns.
            account.ReleaseReconnectTimer();
            if (!account.Client.IsConnected) return; // we are dc already

            await account.Disconnect().ConfigureAwait(false);
        }

        public async Task DisconnectAll()
        {
            // Unlike DisconnectFromChat, this calls each account directly, with no connected check
            // and no timer release.
            foreach (var account in _accounts.Values)
            {
                await account.Disconnect().ConfigureAwait(false);
            }
        }

        public async Task ConnectAll()
        {
            // Also bypasses ConnectToChat, so there is no reachability check, and a failure
            // schedules no retry.
            foreach (var account in _accounts.Values)
            {
                await account.Connect().ConfigureAwait(false);
            }
        }
    }
}
