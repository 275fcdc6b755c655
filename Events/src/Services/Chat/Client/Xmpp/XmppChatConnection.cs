/*
 * Wraps a Sharp.Xmpp client behind the app's chat connection and client interfaces. Connect builds
 * and wires a new client, and the client's message, presence, roster and error callbacks are then
 * turned into the app's own event args and raised. Contacts are managed through roster groups:
 * "All" marks an entry as belonging to the app, and the add, accept and refuse operations rewrite
 * an entry's groups and then request subscription. Connect and Disconnect take the state lock
 * before the client lock, SendMessage takes them one after the other, and the contact calls take
 * only the client lock. Presence seen in callbacks is cached per identifier for GetStatus.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using Events.IOC;

using Nito.AsyncEx;

using Sharp.Xmpp;
using Sharp.Xmpp.Client;
using Sharp.Xmpp.Im;

using Resources = Events.Strings;

#endregion

namespace Events.Services.Chat.Client.Xmpp
{
    [Implementation(Scope = Scope.Prototype)]
    internal class XmppChatConnection : IChatConnection, IChatClient
    {
        #region Fields
        
        /// <summary>
        /// Static, so every instance shares it; its scheduler runs at most 4 group-update tasks at
        /// once, and HideScheduler keeps tasks started inside them from inheriting that limited
        /// scheduler.
        /// </summary>
        static readonly TaskFactory _asyncOperationFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.DenyChildAttach | TaskCreationOptions.HideScheduler, TaskContinuationOptions.DenyChildAttach | TaskContinuationOptions.HideScheduler, new LimitedConcurrencyLevelTaskScheduler(4));

        /// <summary>
        /// Filled only by OnClientStatusChanged, with no lock, and read by GetStatus; identifiers
        /// never seen report Offline.
        /// </summary>
        readonly Dictionary<string, Availability> _statuses = new Dictionary<string, Availability>();
        /// <summary>
        /// Serialises every call made on _xmppClient, including the blocking ones run on tasks.
        /// </summary>
        readonly AsyncLock _xmppClientLock = new AsyncLock();
        /// <summary>
        /// Guards _connectionState; Connect and Disconnect hold it for their whole run, so they
        /// cannot overlap.
        /// </summary>
        readonly AsyncLock _connectionStateLock = new AsyncLock();
        readonly ManualResetEventSlim _connectionStateEvent = new ManualResetEventSlim(true);

        /// <summary>
        /// Starting as Disconnected makes Disconnect and SendMessage throw until Connect has
        /// finished.
        /// </summary>
        ConnectionState _connectionState = ConnectionState.Disconnected;
        XmppClient _xmppClient;
        #endregion

        #region Constructors

        public XmppChatConnection()
        {
        }

        #endregion

        #region Events
                
        public event EventHandler<ErrorEventArgs> OnErrorOccured;
        public event EventHandler<MessageEventArgs> OnMessageSent;
        public event EventHandler<MessageEventArgs> OnMessageReceived;
        public event EventHandler<StatusChangedEventArgs> OnStatusChanged;
        public event EventHandler<ContactListChangedEventArgs> OnContactListChanged;
        public event EventHandler<ConnectionStateChangedEventArgs> OnConnectionStateChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Takes the state lock synchronously, so the calling thread blocks while Connect or
        /// Disconnect holds it.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                using (_connectionStateLock.Lock())
                {
                    return _connectionState == ConnectionState.Connected;
                }
            }
        }

        #endregion

        #region Connection methods

        /// <summary>
        /// Throws if already connected, otherwise replaces _xmppClient with a fresh client. If the
        /// connect call throws, the state stays Disconnected and no Connected event is raised.
        /// </summary>
        public async Task Connect(string hostname, string username, string password, int port)
        {
            using (await _connectionStateLock.LockAsync().ConfigureAwait(false))
            using (await _xmppClientLock.LockAsync().ConfigureAwait(false))
            {
                if (_connectionState == ConnectionState.Connected)
                {
                    throw new InvalidOperationException(Resources.AlreadyConnected);
                }

                // Roster entries are fetched automatically, but incoming subscription requests are
                // not approved on their own; the group methods below decide acceptance.
                var xmppClient = _xmppClient = new XmppClient(hostname, username, password)
                {
                    AutoRosterApproveSubscriptionRequests = false,
                    AutoRoster = true,
                    OfflineMessagesPreloadMode = false,
                    Priority = Priority.Online
                };
                // Handlers are attached before connecting so errors, messages and presence
                // arriving during the handshake are not lost.
                xmppClient.ConnectionError += OnClientErrorOccured;
                xmppClient.MessageReceived += OnClientReceivedMessage;
                xmppClient.RosterUpdated += OnClientRosterUpdated;
                xmppClient.StatusChanged += OnClientStatusChanged;

                // The library's connect call blocks, so it runs on a separate task while the async
                // locks stay held.
                await Task.Factory.StartNew(() =>
                {
                    xmppClient.Connect();
                }).ConfigureAwait(false);

                // Set, and the event raised, while both locks are still held.
                _connectionState = ConnectionState.Connected;
                OnConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(ChatConnectionStatus.Connected));
            }
        }

        public async Task Disconnect()
        {
            using (await _connectionStateLock.LockAsync().ConfigureAwait(false))
            using (await _xmppClientLock.LockAsync().ConfigureAwait(false))
            { 
                if (_connectionState == ConnectionState.Disconnected)
                {
                    throw new InvalidOperationException(Resources.NotYetConnected);
                }

                // The old client stays in _xmppClient after disconnecting; the next Connect
                // replaces it.
                await Task.Factory.StartNew(() => _xmppClient.Disconnect()).ConfigureAwait(false);
                _connectionState = ConnectionState.Disconnected;
                OnConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(ChatConnectionStatus.Disconnected));
            }
        }

        #endregion

        #region Contact methods

        public async Task<IReadOnlyList<IUser>> GetContacts()
        {
            using (await _xmppClientLock.LockAsync().ConfigureAwait(false))
            {
                // Only entries carrying the "All" group are returned, each wrapped as an XmppUser.
                var contacts = await Task.Factory.StartNew(() => _xmppClient.GetRoster()
                                          .Where(r => IsRosterItemValid(r))
                                          .Select(r => new XmppUser(r))
                                          .ToList()).ConfigureAwait(false);

                return contacts;
            }
        }

        #endregion

        #region Groups operations

        public async Task AddContact(string identifier, string name)
        {
            // Adds "All" without removing any group, so an entry that is already accepted or
            // blocked keeps those groups.
            await AddContactInGroups(identifier, name, new[] { "All" }).ConfigureAwait(false);
        }

        public async Task AcceptContact(string identifier, string name)
        {
            // Adds "All" and "Accepted" and drops "Blocked", so a previously refused contact
            // becomes accepted.
            await AddContactInGroups(identifier, name, new[] { "All", "Accepted" }, new[] { "Blocked" }).ConfigureAwait(false);
        }

        public async Task RefuseContact(string identifier)
        {
            // A null name makes AddContactInGroups keep the existing roster name.
            await AddContactInGroups(identifier, null, new[] { "All", "Accepted", "Blocked" }).ConfigureAwait(false);
        }

        public async Task RemoveContact(string identifier)
        {
            // Removing a contact now is the same thing has removing  it from any group.
            await RemoveContactsFromGroups(identifier).ConfigureAwait(false);
        }

        /// <summary>
        /// Unknown identifiers fall back to Offline instead of throwing.
        /// </summary>
        public Availability GetStatus(string identifier)
        {
            return _statuses.ContainsKey(identifier) ? _statuses[identifier] : Availability.Offline;
        }

        #endregion

        #region Message methods

        public async Task SendMessage(IUser user, string message, string userInfo)
        {
            await SendMessage(user.Identifier, message, userInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The connection check releases the state lock before sending, so the state can change
        /// between the check and the send.
        /// </summary>
        public async Task SendMessage(string userId, string message, string userInfo)    
        {
            using (await _connectionStateLock.LockAsync().ConfigureAwait(false))
            {
                if (_connectionState == ConnectionState.Disconnected)
                {
                    throw new InvalidOperationException(Resources.NotYetConnected);
                }
            }

            // Each message gets a new GUID as its id.
            var xmppMessage = new Message
            {
                Id = Guid.NewGuid().ToString(),
                Body = message,
                To = new Jid(userId),
                Type = MessageType.Chat
            };

            using (await _xmppClientLock.LockAsync().ConfigureAwait(false))
            {
                await Task.Factory.StartNew(() => _xmppClient.SendMessage(xmppMessage)).ConfigureAwait(false);
            }

            // The event args are only built when there is a subscriber.
            if (OnMessageSent == null)
                return;

            // The timestamp is the local UTC time after the send returned, not a server time.
            var e2 = new MessageEventArgs
            {
                UserInfo = userInfo,
                Message = new XmppMessage
                {
                    Timestamp = DateTime.UtcNow,
                    Body = xmppMessage.Body,
                    From = xmppMessage.From.ToIdentifier(),
                    To = xmppMessage.To.ToIdentifier(),
                }
            };

            OnMessageSent(this, e2);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Runs on whichever thread the library raises its event on. The body is HTML-decoded, so
        /// "a &amp;amp; b" arrives as "a &amp; b".
        /// </summary>
        void OnClientReceivedMessage(object sender, Sharp.Xmpp.Im.MessageEventArgs e)
        {
            var eventArgs = new MessageEventArgs
            {
                Message = new XmppMessage
                {
                    Timestamp = DateTime.UtcNow,
                    Body = WebUtility.HtmlDecode(e.Message.Body),
                    From = e.Message.From.ToIdentifier(),
                    To = e.Message.To.ToIdentifier()
                }
            };

            if (OnMessageReceived != null)
                OnMessageReceived(this, eventArgs);
        }

        void OnClientStatusChanged(object sender, Sharp.Xmpp.Im.StatusEventArgs e)
        {
            // Every availability except Offline becomes Online.
            var status = ConvertAvailability(e.Status.Availability);

            // The cache is updated before the event so handlers calling GetStatus already see the
            // new value.
            _statuses[e.Jid.ToIdentifier()] = status;

            var eventArgs = new StatusChangedEventArgs
            {
                Identifier = e.Jid.ToIdentifier(),
                Availability =  status
            };

            if (OnStatusChanged != null)
                OnStatusChanged(this, eventArgs);
        }

        void OnClientRosterUpdated(object sender, Sharp.Xmpp.Im.RosterUpdatedEventArgs e)
        {
            // Removed entries are reported too, but only if their groups still include "All".
            if (!IsRosterItemValid(e.Item))
            {
                // Ignore roster items which are not linked to an Events user.
                return;
            }

            var eventArgs = new ContactListChangedEventArgs
            {
                User = new XmppUser(e.Item),
                IsRemoved = e.Removed
            };

            if (OnContactListChanged != null)
            {
                OnContactListChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Async void, so only InvalidOperationException from Disconnect is caught here and any
        /// other exception escapes the handler.
        /// </summary>
        async void OnClientErrorOccured(object sender, Sharp.Xmpp.Im.ErrorEventArgs e)
        {
            // When connected, the cleanup raises the Disconnected event; otherwise, for example
            // when the failure happens before Connect finished, Connecting is reported. In both
            // cases the error event is raised last.
            if (IsConnected)
            {
                // Cleanup connection.
                try
                {
                    await Disconnect().ConfigureAwait(false);
                }
                catch (InvalidOperationException)
                {
                    // Another handler already disconnected.
                }
            }
            else
            {
                OnConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(ChatConnectionStatus.Connecting));
            }
            OnErrorOccured?.Invoke(this, new ErrorEventArgs {Exception = e.Exception});
        }

        #endregion

        #region Others

        Availability ConvertAvailability(Sharp.Xmpp.Im.Availability availability)
        {
            // For example, Away or DoNotDisturb map to Online.
            return (availability == Sharp.Xmpp.Im.Availability.Offline) ? Availability.Offline : Availability.Online;
        }

        bool IsRosterItemValid(RosterItem rosterItem)
        {
            // A valid roster item should always contain at least the "All" group.
            return rosterItem.Groups.Contains("All");
        }
        #endregion

        #region Private methods

        /// <summary>
        /// A null identifier throws at once, before any work is queued on the limited scheduler.
        /// The roster edit and subscription request run there under the client lock.
        /// </summary>
        async Task AddContactInGroups(string identifier, string name, string[] addToGroups, string[] removeFromGroups = null)
        {
            if (identifier == null) throw new ArgumentNullException("identifier");

            await _asyncOperationFactory.Run(async () =>
            {
                using (await _xmppClientLock.LockAsync().ConfigureAwait(false))
                {
                    var jid = new Jid(identifier);

                    var rosterItem = _xmppClient.GetRoster().FirstOrDefault(item => item.Jid == jid);
                    if (rosterItem != null)
                    {
                        // Example: groups {All, Blocked} with AcceptContact give Union {All,
                        // Blocked, Accepted}, then Except "Blocked" gives {All, Accepted}.
                        var updatedGroups = rosterItem.Groups.Union(addToGroups ?? Enumerable.Empty<string>())
                                                             .Except(removeFromGroups ?? Enumerable.Empty<string>())
                                                             .ToArray();
                        // SequenceEqual compares in order, so the same groups in a different order
                        // still cause an update; identical groups skip the call.
                        if (!updatedGroups.SequenceEqual(rosterItem.Groups))
                        {
                            // The stored name is kept when no new name is given.
                            _xmppClient.AddContact(jid, name ?? rosterItem.Name, updatedGroups);
                        }
                    }
                    else
                    {
                        // No roster item exists, existing from an unknown client: just add to the desired groups.
                        _xmppClient.AddContact(jid, name, addToGroups);
                    }

                    // Do always request subscription: if contact is already asking for subscription, the library will reply TRUE instead of sending a new one.
                    _xmppClient.RequestSubscription(jid);
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes the whole roster entry rather than single groups, does nothing if the identifier
        /// is not in the roster, and sends no subscription request.
        /// </summary>
        async Task RemoveContactsFromGroups(string identifier)
        {
            if (identifier == null) throw new ArgumentNullException("identifier");

            await _asyncOperationFactory.Run(async () =>
            {
                using (await _xmppClientLock.LockAsync().ConfigureAwait(false))
                {
                    var jid = new Jid(identifier);

                    var rosterItem = _xmppClient.GetRoster().FirstOrDefault(item => item.Jid == jid);
                    if (rosterItem != null)
                    {
                        _xmppClient.RemoveContact(jid);
                    }
                }
            }).ConfigureAwait(false);
        }
        #endregion

        enum ConnectionState
        {
            Disconnected,
            Intermediate,
            Connected
        }
    }
}
