/*
 * Backs a chat contact list screen by weakly subscribing to a chat client's contact, connection
 * and message events, then rebuilding or clearing the list as the connection comes up or drops.
 * Every change to the contact entries is routed through one serial dispatch queue shared by
 * reloads, resets and per-message updates. A reload fetches the contacts, the last message of each
 * dialog and the matching attendees, joins them into entries sorted newest message first, and
 * publishes them with loading switched off. Sent and received messages refresh the matching
 * entry's preview and move it to the top; selecting an entry opens a dialog screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dispatch;
using Events.Analytics;
using Events.Conference;
using Events.DAL;
using Events.DataBindings;
using Events.Domain.Entities;
using Events.Logging;
using Events.Services.Chat;
using Events.Services.Chat.Client;
using Events.Services.Login;
using Events.Utils;
using Events.Utils.Threading;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.UI;
using Newtonsoft.Json;

namespace Events.ViewModels
{
    public class ChatContactsViewModel : ChatLoginViewModel, ILoginRequired
    {
        #region Parameters

        /// <summary>
        /// Navigation payload read in InitFromBundle; only the screen title is carried.
        /// </summary>
        public class Parameters
        {
            public string Title { get; set; }
        }

        #endregion

        #region Fields

        private readonly IConferenceManager _conferenceManager;
        private readonly IChatService _chatService;
        private readonly ILogger _logger;
        private readonly IAttendeesAccessor _attendeesAccessor;
        private readonly IAnalyticsService _analyticsService;

        /// <summary>
        /// Every reload, reset and message or contact update is queued here, giving them one shared
        /// ordering point over the contact entries.
        /// </summary>
        private readonly IDispatchQueue _chatEventsQueue;
        /// <summary>
        /// Maps chat identifiers to attendees and is never rebuilt, only added to or overwritten by
        /// each reload, so a thumbnail can come from an attendee found in an earlier reload.
        /// </summary>
        private readonly Dictionary<string, Attendee> _attendeeByChatId;

        private bool _isLoading;
        private AsyncObservableCollection<ChatContactListEntry> _contacts;
        private ICommand _contactSelectedCommand;

        #endregion

        #region Constructors

        public ChatContactsViewModel(
            IChatService chatService,
            IConferenceManager conferenceManager,
            ILogger logger,
            IAttendeesAccessor attendeesAccessor,
            ILoginService loginService,
            IAnalyticsService analyticsService)
            : base(loginService)
        {
            _conferenceManager = conferenceManager;
            _chatService = chatService;
            _logger = logger;
            _attendeesAccessor = attendeesAccessor;
            _analyticsService = analyticsService;

            _chatEventsQueue = new SerialQueue();
            _attendeeByChatId = new Dictionary<string, Attendee>();
        }

        #endregion

        #region ViewModel Life Cycle

        protected override void InitFromBundle(IMvxBundle bundle)
        {
            base.InitFromBundle(bundle);

            // The caller must have put a Parameters payload in the bundle; its Title becomes the
            // screen title.
            Parameters parameters = bundle.Read<Parameters>();
            Title = parameters.Title;
        }

        protected override async void InitializeChat()
        {
            MvxTrace.TaggedError("CCVM", "InitializeChat");

            IUserInfo user = _conferenceManager.CurrentConference.User;
            IChatClient chatClient = _chatService.GetChatClient(user.ChatUsername);

            // Each subscription gets add and remove lambdas plus a forwarder that receives the
            // view model as its first argument, so the handler itself does not capture this.
            WeakEventManager.SetAnyHandler<ChatContactsViewModel, IChatClient, ContactListChangedEventArgs>(
                this,
                chatClient,
                (s, e) => s.OnContactListChanged += e,
                (s, e) => s.OnContactListChanged -= e,
                (t, s, e) => t.OnContactListChanged(s, e));
            WeakEventManager.SetAnyHandler<ChatContactsViewModel, IChatClient, ConnectionStateChangedEventArgs>(
                this,
                chatClient,
                (s, e) => s.OnConnectionStateChanged += e,
                (s, e) => s.OnConnectionStateChanged -= e,
                (t, s, e) => t.OnConnectionStateChanged(s, e));
            WeakEventManager.SetAnyHandler<ChatContactsViewModel, IChatClient, MessageEventArgs>(
                this,
                chatClient,
                (s, e) => s.OnMessageReceived += e,
                (s, e) => s.OnMessageReceived -= e,
                (t, s, e) => t.OnMessageReceived(s, e));
            WeakEventManager.SetAnyHandler<ChatContactsViewModel, IChatClient, MessageEventArgs>(
                this,
                chatClient,
                (s, e) => s.OnMessageSent += e,
                (s, e) => s.OnMessageSent -= e,
                (t, s, e) => t.OnMessageSent(s, e));

            // Loads right away only when already connected; otherwise the Connected status handled
            // in OnConnectionStateChanged triggers the first load. A failed load resets the list
            // to null.
            if (chatClient.IsConnected)
            {
                try
                {
                    await ReloadContactsListAsync().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    MvxTrace.TaggedError("CCVM", "Contacts list update failed: {0}", ex);
                    await ResetContactsListAsync().ConfigureAwait(false);
                }
            }
        }

        #endregion

        #region Binded properties

        protected override int ConferenceId => _conferenceManager.CurrentConference.Id;

        /// <summary>
        /// The setter also raises the derived flags because IsEmptyContactList and
        /// IsValidContactList are computed from this field.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                if (_isLoading == value) return;

                _isLoading = value;

                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => IsEmptyContactList);
                RaisePropertyChanged(() => IsValidContactList);
                RaisePropertyChanged(() => NetworkError);
            }
        }

        /// <summary>
        /// Replaced as a whole by reload and reset, never modified in place by them; the derived
        /// flags are re-raised for the same reason as in IsLoading.
        /// </summary>
        public AsyncObservableCollection<ChatContactListEntry> Contacts
        {
            get { return _contacts; }
            private set
            {
                if (_contacts == value) return;

                _contacts = value;

                RaisePropertyChanged(() => Contacts);
                RaisePropertyChanged(() => IsEmptyContactList);
                RaisePropertyChanged(() => IsValidContactList);
                RaisePropertyChanged(() => NetworkError);
            }
        }

        public bool NetworkError => false;

        /// <summary>
        /// Not loading with null or zero entries gives true; while loading it stays false even for
        /// an empty list, so the empty state is not shown mid-load.
        /// </summary>
        public bool IsEmptyContactList
        {
            get { return !_isLoading && (_contacts == null || _contacts.Count == 0); }
        }

        public bool IsValidContactList
        {
            // True while loading or whenever a list exists, including an empty one; after a reset
            // (null list, not loading) it is false.
            get { return _isLoading || _contacts != null; }
        }

        public MvxColor ConferenceColor
        {
            get
            {
                // Throws instead of returning a default when no conference is open; otherwise the
                // colour is parsed from the conference settings' hex string.
                if (_conferenceManager.IsConferenceOpened == false) throw new Exception("Conference not opened. Use fallback value");

                IConference conference = _conferenceManager.CurrentConference;

                return MvxColorExtension.ColorFromHexString(conference.Settings.ConferenceColor);
            }
        }

        #endregion

        #region Commands

        public ICommand ContactSelectedCommand
        {
            // Created on first access and cached for later bindings.
            get { return _contactSelectedCommand ?? (_contactSelectedCommand = new MvxCommand<ChatContactListEntry>(OnContactSelected)); }
        }

        #endregion

        #region Events handlers

        private void OnMessageSent(object sender, MessageEventArgs e)
        {
            _chatEventsQueue.DispatchAsync(() =>
            {
                // A sent message is matched by its recipient, while OnMessageReceived matches by
                // sender. With no list loaded or no matching contact nothing changes; otherwise
                // the entry moves to index 0, keeping the newest-first order that a reload
                // produces.
                ChatContactListEntry user = _contacts?.FirstOrDefault(c => c.Identifier == e.Message.To);
                if (user == null) return;

                user.LastMessage = e.Message.Body;
                user.LastMessageTimestamp = e.Message.Timestamp;

                _contacts.Move(Contacts.IndexOf(user), 0);
            });
        }

        private void OnMessageReceived(object sender, MessageEventArgs e)
        {
            _chatEventsQueue.DispatchAsync(() =>
            {
                ChatContactListEntry user = _contacts?.FirstOrDefault(c => c.Identifier == e.Message.From);
                if (user == null) return;

                user.LastMessage = e.Message.Body;
                user.LastMessageTimestamp = e.Message.Timestamp;

                _contacts.Move(Contacts.IndexOf(user), 0);
            });
        }

        private void OnContactListChanged(object sender, ContactListChangedEventArgs e)
        {
            // Logs the changed user as JSON before queuing the update.
            MvxTrace.TaggedError("CHAT", "ContactListChanged: {0}", JsonConvert.SerializeObject(e.User));

            _chatEventsQueue.DispatchTaskAsync(async () =>
            {
                // Only the acceptance and block flags are copied onto an existing entry; contacts
                // not in the current list are ignored.
                ChatContactListEntry user = _contacts?.FirstOrDefault(c => c.Identifier == e.User.Identifier);
                if (user == null) return;

                user.IsAccepted = e.User.IsAccepted;
                user.IsAcceptedBy = e.User.IsAcceptedBy;
                user.IsBlockedBy = e.User.IsBlockedBy;
            });
        }

        /// <summary>
        /// Being an event handler it is async void, so every failure is caught here and turned into
        /// a reset. Connecting only sets the loading flag and leaves the current list in place;
        /// other statuses are ignored.
        /// </summary>
        private async void OnConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case ChatConnectionStatus.Connected:
                        await ReloadContactsListAsync().ConfigureAwait(false);
                        break;
                    case ChatConnectionStatus.Disconnected:
                        await ResetContactsListAsync().ConfigureAwait(false);
                        break;
                    case ChatConnectionStatus.Connecting:
                        IsLoading = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                MvxTrace.TaggedError("CCVM", "Contacts list update failed: {0}", ex);
                await ResetContactsListAsync().ConfigureAwait(false);
            }
        }

        #endregion

        #region Methods

        private void OnContactSelected(ChatContactListEntry user)
        {
            _logger.Debug("Name: {0}", user.Username);

            IConference conference = _conferenceManager.CurrentConference;

            // ShouldAcceptContact is the inverse of the entry's IsAccepted flag.
            var parameters = new ChatDialogViewModel.Parameters
            {
                ConferenceId = conference.Id,
                RecepientName = user.Username,
                RecepientIdentifier = user.Identifier,
                ShouldAcceptContact = !user.IsAccepted
            };

            ShowViewModel<ChatDialogWithServiceMessagesViewModel>(parameters);

            AnalyticsEvents.Chat.ConversationTapped(user.Username)
                           .TrackOn(_analyticsService);
        }

        private async Task ReloadContactsListAsync()
        {
            // Queuing the reload stops it from interleaving with message and contact updates on
            // the same entries.
            await _chatEventsQueue.DispatchTaskAsync(ReloadContactsListTaskAsync);
        }

        private async Task ReloadContactsListTaskAsync()
        {
            IUserInfo user = _conferenceManager.CurrentConference.User;
            IChatClient client = _chatService.GetChatClient(user.ChatUsername);

            IReadOnlyList<IUser> users = await client.GetContacts().ConfigureAwait(false);
            // The last messages are keyed by dialog and looked up below with each contact's
            // identifier.
            IReadOnlyDictionary<string, ChatMessage> messages = await MvvmCross.Platform.Mvx.Resolve<IChatHistoryAccessor>().GetLastMessagesGroupedByDialogs(_chatService.GetUserIdentifier(user.ChatUsername)).ConfigureAwait(false);

            var entries = new List<ChatContactListEntry>();

            // Blocked contacts get no entry. Without a stored message lastMessage stays null, so
            // the entry shows the placeholder and has a null timestamp.
            foreach (IUser item in users.Where(c => !c.IsBlocked))
            {
                ChatMessage lastMessage;
                messages.TryGetValue(item.Identifier, out lastMessage);

                // The attendee is passed as null because thumbnails are filled in only after the
                // attendee query below.
                ChatContactListEntry entry = CreateListEntry(item, lastMessage, null);
                entries.Add(entry);
            }

            // The attendee query uses every contact's identifier, including blocked contacts.
            var chatIds = users.Select(c => c.Identifier).ToList();
            IList<Attendee> attendees = await _attendeesAccessor.GetAttendeesAsync(_conferenceManager.CurrentConference.Id, a => chatIds.Contains(a.ChatIdentifier)).ConfigureAwait(false);

            foreach (Attendee attendee in attendees)
            {
                _attendeeByChatId[attendee.ChatIdentifier] = attendee;
            }

            foreach (ChatContactListEntry entry in entries)
            {
                Attendee attendee;
                if (_attendeeByChatId.TryGetValue(entry.Identifier, out attendee))
                {
                    entry.ThumbnailUrl = attendee.ImageUrl;
                }
            }

            // The negated Nullable.Compare sorts descending, and since null ranks below any value,
            // contacts without history come last: timestamps 10:00, null, 09:00 end up as 10:00,
            // 09:00, null.
            entries.Sort(
                (c1, d2) =>
                -Nullable.Compare(
                    c1.LastMessageTimestamp,
                    d2.LastMessageTimestamp));

            // Publishing the new collection and clearing the loading flag in the same step lets
            // both change notifications reflect the finished list.
            await _chatEventsQueue.DispatchNotifyAsync(() =>
            {
                Contacts = new AsyncObservableCollection<ChatContactListEntry>(entries);

                IsLoading = false;
            });
        }

        /// <summary>
        /// Used both for a disconnect and after any failed load.
        /// </summary>
        private async Task ResetContactsListAsync()
        {
            // Setting Contacts to null and stopping loading makes IsValidContactList false and
            // IsEmptyContactList true.
            await _chatEventsQueue.DispatchNotifyAsync(() =>
            {
                Contacts = null;
                IsLoading = false;
            });
        }

        /// <summary>
        /// Builds an entry from a contact, its optional last message and an optional attendee.
        /// </summary>
        private static ChatContactListEntry CreateListEntry(IUser user, ChatMessage lastMessage, Attendee attendee)
        {
            var entry = new ChatContactListEntry(user.Identifier);
            entry.Username = user.Name;
            // Falls back to the localized placeholder when there is no last message; the live
            // message handlers write the Body instead.
            entry.LastMessage = lastMessage?.Text ?? EmptyMessagePlaceholder;
            entry.IsAccepted = user.IsAccepted;
            entry.IsAcceptedBy = user.IsAcceptedBy;
            entry.IsBlockedBy = user.IsBlockedBy;
            entry.ThumbnailUrl = attendee?.ImageUrl;
            entry.LastMessageTimestamp = lastMessage?.Timestamp;
            return entry;
        }

        #endregion

        #region Static members

        private static string EmptyMessagePlaceholder => Strings.Chat_emptyHistoryPlaceholder;

        #endregion

        #region IAnalyticsSection

        /// <summary>
        /// Name reported for this screen in analytics.
        /// </summary>
        public override string ScreenName => "Chat list";

        protected override IAnalyticsService AnalyticsService => _analyticsService;

        protected override bool FromContact => false;

        #endregion
    }
}
