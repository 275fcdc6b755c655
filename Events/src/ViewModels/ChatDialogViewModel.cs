/*
 * Drives a one-to-one chat screen with a single recipient within one conference. The message list
 * is seeded from a temp store of the current user's unsent entries plus stored dialog history,
 * then kept current by chat-client sent, received and contact-list events. Typed text becomes a
 * pending entry that is kept in the temp store until the send succeeds; on failure it is flagged
 * failed, and tapping it schedules a retry-or-delete alert. Every alert carries this instance's
 * GUID, and responses, which arrive through the shared response source hooked up in Start, are
 * acted on only when the GUID matches. InitFromBundle fills the recipient and conference fields
 * that chat initialisation, the identifier lookups and the accept/block commands all read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Events.Services.Chat;
using Events.DAL;
using Events.Domain.Entities;
using Events.Services.Login;
using Events.Logging;
using Events.Services.Chat.Client;
using Events.DataBindings;
using Events.Services.Localization;
using Events.Utils;
using Events.Analytics;
using Events.Services.Alert;

namespace Events.ViewModels
{
	public partial class ChatDialogViewModel : ChatLoginViewModel
	{
		/// <summary>
		/// Navigation payload read in InitFromBundle; NewChat is stored as _fromContact and
		/// surfaces through FromContact.
		/// </summary>
		public class Parameters
		{
			public int ConferenceId { get; set; }

			public string RecepientName { get; set; }

			public string RecepientIdentifier { get; set; }

			public bool ShouldAcceptContact { get; set; }

			public bool NewChat { get; set; }

			public bool IsModal { get; set; }
		}

		/// <summary>
		/// Rebuilds the list from scratch: pending entries, then failed entries from the temp
		/// store, then history inserted in front of them, so the order is history, pending, failed.
		/// Being async void, callers cannot await it, and with ConfigureAwait(false) the code after
		/// each await is not forced back onto the calling context.
		/// </summary>
		protected override async void InitializeChat()
		{
			_messages.Clear();

			var currentUserIdentifier = CurrentSenderIdentifier;

			var tempMessages = from e in _entriesTempStore.Entries
				where e.FromIdentifier == currentUserIdentifier && e.ToIdentifier == _recepientIdentifier
				select e;

			var pendingMessages =
				tempMessages.Where(e => e.IsPending && !_messages.Any(m => m.Id == e.Id)).ToList();
			_messages.AddRange(pendingMessages);

			// Failed entries get the shared retry command again so that tapping one opens the
			// retry alert in OnMessageRetry.
			var failedMessages = (from e in tempMessages where e.IsFailed select e).ToList();
			foreach (var failedMessage in failedMessages)
			{
				failedMessage.SetOnRetryRequestedCommand (_retryMessageCommand);
			}
			_messages.AddRange (failedMessages);

			var chatHistoryAccessor = Mvx.Resolve<IChatHistoryAccessor> ();
			var dialogMessages = await chatHistoryAccessor.GetDialogMessages(currentUserIdentifier, _recepientIdentifier).ConfigureAwait(false);
			// Each stored message is typed Outcoming when the current user sent it, otherwise
			// Incoming; SpecifyKind only labels the timestamp as UTC and does not convert it.
			var historyEntries = from m in dialogMessages select new ChatMessageListEntry(m.From == currentUserIdentifier ? ChatMessageType.Outcoming : ChatMessageType.Incoming, m.From, m.To)
			{ 
				Text = m.Text,
				Timestamp = DateTime.SpecifyKind(m.Timestamp, DateTimeKind.Utc) 
			};
			// Index 0 puts history above the locally held pending and failed entries added just
			// before.
			_messages.InsertRange(0, historyEntries);

			// Looks up the recipient among the conference attendees by chat identifier; with no
			// match _attendee stays null, ProfilePosition becomes empty and IsContactOpenable is
			// false.
			var attendees = await _attendeesAccessor.GetAttendeesAsync(_conferenceId, a => a.ChatIdentifier == _recepientIdentifier).ConfigureAwait(false);
			_attendee = attendees.FirstOrDefault();

			ProfilePosition = _attendee?.Position ?? string.Empty;
			ProfilePhotoUrl = _attendee?.ImageUrl;

			var chatClient = CurrentChatClient;
			// The recipient is only queried while connected; a lookup error is logged and skipped,
			// leaving AcceptedBy and BlockedBy at their current values (true and false by
			// default).
			if (chatClient.IsConnected)
			{
				try
				{
					var user = await chatClient.FindAsync(_recepientIdentifier).ConfigureAwait(false);
					OnRecepientupdated(user);
				}
				catch (Exception ex)
				{
					_logger.Error("Failed to get chat user: {0}", ex.Message);
					_logger.Debug(ex.ToString());
				}
			}

			// Each handler is attached through WeakEventManager with add and remove lambdas; the
			// callback receives this view model as t and forwards to the matching instance method.
			WeakEventManager.SetAnyHandler<ChatDialogViewModel, IChatClient, MessageEventArgs>(this, chatClient, (s, e) => s.OnMessageReceived += e, (s, e) => s.OnMessageReceived -= e, (t, s, args) => t.OnClientMessageReceived(s, args));
			WeakEventManager.SetAnyHandler<ChatDialogViewModel, IChatClient, MessageEventArgs>(this, chatClient, (s, e) => s.OnMessageSent += e, (s, e) => s.OnMessageSent -= e, (t, s, e) => t.OnClientMessageSent(s, e));
			WeakEventManager.SetAnyHandler<ChatDialogViewModel, IChatClient, ContactListChangedEventArgs>(this, chatClient, (s, e) => s.OnContactListChanged += e, (s, e) => s.OnContactListChanged -= e, (t, s, args) => t.OnContactListChanged (s, args));
		}

		/// <summary>
		/// The alert response source reports responses to alerts from any view model;
		/// OnAlertResponseReceived filters them by _viewModelIdentifier.
		/// </summary>
		public override void Start()
		{
			base.Start();
			WeakEventManager.SetAnyHandler<ChatDialogViewModel, IAlertServiceResponseSource, AlertServiceResponseEventArgs>(this, 
				_alertResponseSource,
				(s, e) => s.AlertResponseReceived += e,
				(s, e) => s.AlertResponseReceived -= e,
				(t, s, args) => t.OnAlertResponseReceived(s, args)
			);
		}

		/// <summary>
		/// A null user leaves both flags unchanged.
		/// </summary>
		void OnRecepientupdated(IUser user)
		{
			if (user != null)
			{
				AcceptedBy = user.IsAcceptedBy;
				BlockedBy = user.IsBlockedBy;
			}
		}

		/// <summary>
		/// Equals with a null argument returns false, so contact-list events without a user are
		/// ignored.
		/// </summary>
		void OnContactListChanged(IChatClient s, ContactListChangedEventArgs e)
		{
			if (_recepientIdentifier.Equals(e.User?.Identifier))
			{
				OnRecepientupdated(e.User);
			}
		}
	}

	public partial class ChatDialogViewModel : ChatLoginViewModel
	{
		string _recepientName;

		string _recepientIdentifier;

		int _conferenceId;

		bool _fromContact;

		bool _isModal;

		Attendee _attendee;

		ICommand _openContactCommand;

		bool _blockedBy;

		/// <summary>
		/// Starts true, so the dialog counts as accepted until a user lookup or contact-list event
		/// reports otherwise.
		/// </summary>
		bool _acceptedBy = true;

		string _currentMessage;

		bool _shouldAcceptContact;
		bool _isAcceptingDialog;
		bool _isRefusingDialog;

		/// <summary>
		/// Ordering rule kept by the handlers: received messages go in before the first failed
		/// entry, and delivered entries are moved up to that position, so failed entries collect at
		/// the bottom.
		/// </summary>
		AsyncObservableRangeCollection<ChatMessageListEntry> _messages;

		ICommand _sendMessageCommand;

		ICommand _acceptDialogCommand;

		ICommand _refuseAcceptedDialogCommand;

		ICommand _refuseUnacceptedDialogCommand;

		ICommand _keyboardRequestCommand;

		public bool IsContactOpenable
		{
			get { return _attendee != null; }
		}

		public ICommand OpenContactCommand
		{
			get { return _openContactCommand = _openContactCommand ?? new MvxCommand(OpenContact); }
		}

		/// <summary>
		/// The analytics event is tracked even when no attendee was found and nothing opens.
		/// </summary>
		void OpenContact()
		{
			AnalyticsEvents.Chat.AttendeeScreenOpened(ProfileName).TrackOn (_analyticsService);

			if (IsContactOpenable)
			{
				ShowViewModel<ContactViewModel>(_attendee);     
			}
		}

		protected override void InitFromBundle(IMvxBundle parametersBundle)
		{
			base.InitFromBundle(parametersBundle);

			var p = parametersBundle.Read<Parameters> ();

			_conferenceId = p.ConferenceId;
			_recepientName = p.RecepientName;
			_recepientIdentifier = p.RecepientIdentifier;
			_shouldAcceptContact = p.ShouldAcceptContact;
			_fromContact = p.NewChat;
			_isModal = p.IsModal;

			// Both the screen title and ProfileName show the recipient name passed in.
			Title = ProfileName = _recepientName;
		}

		/// <summary>
		/// A per-instance GUID written into every alert bundle, so that a response is acted on only
		/// by the view model that scheduled the alert.
		/// </summary>
		readonly string _viewModelIdentifier = Guid.NewGuid().ToString();

		const string RetryMessageAlertId = "ChatDialogViewModel#RetryMessageAlertId";
		const string RetryMessageIdBundleKey = "ChatDialogViewModel#RetryMessageIdBundleKey";

		const string DialogRefuseAlertId = "ChatDialogViewModel#DialogRefuseAlertId";

		const string AlertBundleViewModelIdKey = "ChatDialogViewModel#AlertBundleViewModelIdKey";

		/// <summary>
		/// Responses without bundle data or with another instance's identifier are dropped before
		/// dispatching on RequestId.
		/// </summary>
		void OnAlertResponseReceived(object sender, AlertServiceResponseEventArgs args)
		{
			if (args.RequestBundle?.Data == null)
			{
				return;
			}

			string viewModelIdentitier;
			if (!args.RequestBundle.Data.TryGetValue(AlertBundleViewModelIdKey, out viewModelIdentitier) || viewModelIdentitier != _viewModelIdentifier)
			{
				return;
			}

			switch (args.RequestId)
			{
				case RetryMessageAlertId:
				{
					// The entry is looked up in the temp store, not in _messages; an entry already
					// removed there after a successful send is not found and only a warning is
					// logged.
					var id = args.RequestBundle.Data[RetryMessageIdBundleKey];
					var entry = _entriesTempStore.Entries.FirstOrDefault(e => e.Id == id);
					if (entry == null)
					{
						_logger.Warning("Cannot find message entry with Id = {0}", id);

						return;
					}

					// Positive resends the same entry with its same Id; Negative removes it from
					// both the list and the temp store; Cancel leaves it failed.
					if (args.ResponseCode == (int)DialogResult.Positive)
					{
						entry.IsFailed = false;
						entry.IsPending = true;
						SendMessageEntry(entry);
					}
					else if (args.ResponseCode == (int)DialogResult.Negative)
					{
						_messages.Remove(entry);
						_entriesTempStore.RemoveEntry(entry);
					}
				}
				break;

				case DialogRefuseAlertId:
				{
					// Only Positive blocks the contact; Cancel only tracks analytics and any other
					// code does nothing.
					if (args.ResponseCode == (int)DialogResult.Positive)
					{
						AnalyticsEvents.Chat.BlockConfirmed (ProfileName).TrackOn (_analyticsService);
						BlockContact();
					}
					else if (args.ResponseCode == (int)DialogResult.Cancel)
					{
						AnalyticsEvents.Chat.BlockCanceled (ProfileName).TrackOn (_analyticsService);	
					}
				}
				break;
			}
		}

		/// <summary>
		/// Handles confirmations for messages from the current user to this recipient. e.UserInfo
		/// is compared with entry Ids, which SendMessageEntry passes as the third argument of
		/// SendMessage.
		/// </summary>
		void OnClientMessageSent(object sender, MessageEventArgs e)
		{
			if (e.Message.From != CurrentSenderIdentifier || e.Message.To != _recepientIdentifier)
			{
				return;
			}

			var entry = _messages.FirstOrDefault(m => m.Id == e.UserInfo);
			if (entry != null)
			{
				entry.IsPending = false;
				entry.IsFailed = false;
				entry.Timestamp = e.Message.Timestamp.ToUniversalTime();
				entry.SetOnRetryRequestedCommand (null);

				// Moves a delivered entry above the failed ones. Example: [h1, f1 failed, p1]
				// becomes [h1, p1, f1], because p1's index 2 is greater than f1's index 1.
				var indexOfNotFailed = _messages.IndexOf(entry);
				var firstFailed = _messages.FirstOrDefault(m => m.IsFailed);
				if (firstFailed != null)
				{
					var firstFailedIndex = _messages.IndexOf(firstFailed);

					if (indexOfNotFailed > firstFailedIndex)
					{
						_messages.Move(indexOfNotFailed, firstFailedIndex);
					}
				}
			}
			else
			{
				// A sent message with no matching entry in the list is appended as a new outgoing
				// entry that reuses the UserInfo value as its Id.
				entry = new ChatMessageListEntry(e.UserInfo, ChatMessageType.Outcoming, e.Message.From, e.Message.To);
				entry.Text = e.Message.Body;
				entry.Timestamp = e.Message.Timestamp.ToUniversalTime();

				_messages.Add(entry);
			}
		}

		/// <summary>
		/// Only messages from the recipient to the current user are shown; anything else is
		/// ignored.
		/// </summary>
		void OnClientMessageReceived(object sender, MessageEventArgs e)
		{
			if (e.Message.From != _recepientIdentifier || e.Message.To != CurrentSenderIdentifier)
			{
				return;
			}

			_logger.Debug("Received: {0}", e.Message.Body);

			var entry = new ChatMessageListEntry(ChatMessageType.Incoming, e.Message.From, e.Message.To);
			entry.Text = e.Message.Body;
			entry.Timestamp = e.Message.Timestamp.ToUniversalTime();

			// Inserting before the first failed entry keeps failed entries last. Example: [h1, f1]
			// plus incoming r1 gives [h1, r1, f1].
			var firstFailed = _messages.FirstOrDefault(m => m.IsFailed);
			if (firstFailed != null)
			{
				var firstFailedIndex = _messages.IndexOf(firstFailed);
				_messages.Insert(firstFailedIndex, entry);
			}
			else
			{
				_messages.Add(entry);
			}
		}

		void OnMessageSend()
		{
			AnalyticsEvents.Chat.SendButtonTapped (_attendee?.FullName ?? string.Empty).TrackOn (_analyticsService);

			var senderId = CurrentSenderIdentifier;

			// Trim removes the trailing whitespace that the CurrentMessage setter leaves; that
			// setter strips only leading spaces.
			var text = _currentMessage.Trim();

			var entry = new ChatMessageListEntry(ChatMessageType.Outcoming, senderId, _recepientIdentifier) { Text = text, IsPending = true };
			entry.SetOnRetryRequestedCommand (_retryMessageCommand);
			_messages.Add(entry);
			// The entry is held in the temp store until the send succeeds, so InitializeChat can
			// restore it as pending or failed.
			_entriesTempStore.AddEntry(entry);

			// The input box is cleared before the asynchronous send begins.
			ResetCurrentMessage();
			SendMessageEntry(entry);
		}

		void OnMessageRetry(ChatMessageListEntry entry)
		{
			// The bundle carries the entry Id for the retry case and this instance's identifier
			// for the response filter.
			var bundle = new Dictionary<string, string>()
			{
				{ RetryMessageIdBundleKey, entry.Id },
				{ AlertBundleViewModelIdKey, _viewModelIdentifier }
			};
			var alert = (DialogAlert)new DialogAlert.Builder(null, Strings.Chat_retryAlertMessage)
				.WithRequestIdentifier(RetryMessageAlertId)
				.WithRequestBundle(new MvxBundle(bundle))
				.WithPositive(Strings.Chat_retryAlertRetry)
				.WithNegative(Strings.Chat_retryAlertDelete)
				.WithCancel()
				.Build();
			
			AlertService.Instance.Schedule(alert);
		}

		/// <summary>
		/// async void: an exception from AcceptContact is logged here, and ShouldAcceptContact
		/// stays true when it fails.
		/// </summary>
		async void OnDialogAccepted()
		{
			try
			{
				await CurrentChatClient.AcceptContact(_recepientIdentifier, _recepientName).ConfigureAwait(false);
				ShouldAcceptContact = false;
			}
			catch (Exception ex)
			{
				_logger.Debug("Cannot accept contact: {0}", ex.Message);
			}
		}

		public void TrackAvatarIconClicked() {
			AnalyticsEvents.Chat.AvatarIconTapped (ProfileName).TrackOn (_analyticsService);
		}

		/// <summary>
		/// Both refuse commands share the same confirmation alert and differ only in the analytics
		/// event they track.
		/// </summary>
		void UnacceptedDialogRefused()
		{
			AnalyticsEvents.Chat.RejectButonTapped (ProfileName).TrackOn (_analyticsService);
			OnDialogRefused ();
		}

		void AcceptedDialogRefused()
		{
			AnalyticsEvents.Chat.BlockButtonTapped(ProfileName).TrackOn (_analyticsService);
			OnDialogRefused ();
		}

		/// <summary>
		/// The user's answer comes back through OnAlertResponseReceived under DialogRefuseAlertId,
		/// where Positive calls BlockContact.
		/// </summary>
		void OnDialogRefused()
		{
			var bundle = new Dictionary<string, string>()
			{
				{ AlertBundleViewModelIdKey, _viewModelIdentifier }
			};
			var alert = (DialogAlert)new DialogAlert.Builder(Strings.Chat_blockAlertTitle, Strings.Chat_blockAlertMessage)
				.WithRequestIdentifier(DialogRefuseAlertId)
				.WithRequestBundle(new MvxBundle(bundle))
				.WithPositive(Strings.Chat_blockAlertYes)
				.WithCancel()
				.Build();
			
			AlertService.Instance.Schedule(alert);
		}

		/// <summary>
		/// If the contact still awaits acceptance, sending first accepts it, so replying implies
		/// acceptance. An exception from either call leaves the entry in the temp store and flips
		/// it from pending to failed. On success it only leaves the temp store; the pending flag is
		/// cleared later by OnClientMessageSent.
		/// </summary>
		async void SendMessageEntry(ChatMessageListEntry entry)
		{
			try
			{
				if (ShouldAcceptContact)
				{
					await CurrentChatClient.AcceptContact(_recepientIdentifier, _recepientName).ConfigureAwait(false);
					ShouldAcceptContact = false;
				}

				await CurrentChatClient.SendMessage(_recepientIdentifier, entry.Text, entry.Id).ConfigureAwait (false);
				_entriesTempStore.RemoveEntry (entry);
			}
			catch (Exception ex)
			{
				_logger.Debug("Cannot send message: {0}", ex.Message);

				entry.IsPending = false;
				entry.IsFailed = true;
			}
		}

		/// <summary>
		/// Exceptions from RefuseContact are discarded, and no local state changes here.
		/// </summary>
		async void BlockContact()
		{
			try
			{
				await CurrentChatClient.RefuseContact(_recepientIdentifier).ConfigureAwait (false);
			}
			catch (Exception)
			{
			}
		}

		string _profilePhotoUrl;

		string _profileName;

		string _profilePosition;

		void ResetCurrentMessage()
		{
			CurrentMessage = string.Empty;
		}
	}

	public partial class ChatDialogViewModel : ChatLoginViewModel
	{
		public string ProfilePhotoUrl
		{
			get { return _profilePhotoUrl; }
			set
			{
				if (_profilePhotoUrl != value)
				{
					_profilePhotoUrl = value;
					RaisePropertyChanged(() => ProfilePhotoUrl);
				}
			}
		}

		public string ProfileName
		{
			get { return _profileName; }
			set
			{
				if (_profileName != value)
				{
					_profileName = value;
					RaisePropertyChanged(() => ProfileName);
				}
			}
		}

		public string ProfilePosition
		{
			get { return _profilePosition; }
			set
			{
				if (_profilePosition != value)
				{
					_profilePosition = value;
					RaisePropertyChanged(() => ProfilePosition);
				}
			}
		}

		readonly IChatService _chatService;

		readonly IAttendeesAccessor _attendeesAccessor;

		readonly ILoginService _loginService;

		readonly ILogger _logger;

		readonly IChatNotifyingService _chatNotifyingService;

		readonly IChatMessageEntriesTempStore _entriesTempStore;

		readonly ICommand _retryMessageCommand;

		readonly IAnalyticsService _analyticsService;

		readonly IAlertServiceResponseSource _alertResponseSource;

		/// <summary>
		/// Also raises Messages, so bindings that depend on the blocked or accepted state together
		/// with the list re-evaluate.
		/// </summary>
		public virtual bool BlockedBy
		{
			get { return _blockedBy; }
			set
			{
				if (value != _blockedBy)
				{
					_blockedBy = value;
					RaisePropertyChanged(() => BlockedBy);
					RaisePropertyChanged(() => Messages);
				}
			}
		}

		public virtual bool AcceptedBy
		{
			get { return _acceptedBy; }
			set
			{
				if (value != _acceptedBy)
				{
					_acceptedBy = value;
					RaisePropertyChanged(() => AcceptedBy);
					RaisePropertyChanged(() => Messages);
				}
			}
		}

		/// <summary>
		/// Recomputed on every access from the login info for this conference; null when there is
		/// none.
		/// </summary>
		string CurrentSenderIdentifier
		{
			get
			{
				var info = _loginService.UserInfo(_conferenceId);
				if (info == null)
				{
					return null;
				}
				return _chatService.GetUserIdentifier(info.ChatUsername);
			}
		}

		/// <summary>
		/// Resolved on every access like CurrentSenderIdentifier; null when no login info exists
		/// for this conference.
		/// </summary>
		IChatClient CurrentChatClient
		{
			get
			{
				var info = _loginService.UserInfo(_conferenceId);
				if (info == null)
				{
					return null;
				}
				return _chatService.GetChatClient(info.ChatUsername);
			}
		}

		public string CurrentMessage
		{
			get { return _currentMessage; }
			set
			{
				if (_currentMessage == value)
				{
					return;
				}

				// Only leading spaces are stripped, so tabs or newlines at the start stay; the
				// setter then notifies SendMessageCommand and CanSend so bindings re-read them.
				_currentMessage = value == null ? null : value.TrimStart(' ');

				RaisePropertyChanged(() => CurrentMessage);
				RaisePropertyChanged(() => SendMessageCommand);
				RaisePropertyChanged(() => CanSend);
			}
		}

		public bool CanSend
		{
			get { return !string.IsNullOrWhiteSpace(CurrentMessage); }
		}

		public bool ShouldAcceptContact
		{
			get { return _shouldAcceptContact; }
			set
			{
				if (_shouldAcceptContact == value)
				{
					return;
				}

				_shouldAcceptContact = value;
				RaisePropertyChanged(() => ShouldAcceptContact);
			}
		}

		public bool IsAcceptingDialog
		{
			get { return _isAcceptingDialog; }
			set
			{
				if (_isAcceptingDialog == value)
				{
					return;
				}

				_isAcceptingDialog = value;
				RaisePropertyChanged(() => IsAcceptingDialog);
			}
		}

		public bool IsRefusingDialog
		{
			get { return _isRefusingDialog; }
			set
			{
				if (_isRefusingDialog == value)
				{
					return;
				}

				_isRefusingDialog = value;
				RaisePropertyChanged(() => IsRefusingDialog);
			}
		}

		public ObservableCollection<ChatMessageListEntry> Messages  { get { return _messages; } }

		public ICommand SendMessageCommand
		{
			get
			{
				// Created on first access and reused; CanExecute reads the backing field, so a
				// null or empty message blocks sending.
				return _sendMessageCommand ?? (_sendMessageCommand = new MvxCommand(OnMessageSend, () => !string.IsNullOrEmpty(_currentMessage)));
			}
		}

		public ICommand AcceptDialogCommand
		{
			get { return _acceptDialogCommand ?? (_acceptDialogCommand = new MvxCommand(OnDialogAccepted)); }
		}

		public ICommand RefuseAcceptedDialogCommand
		{
			get { return _refuseAcceptedDialogCommand ?? (_refuseAcceptedDialogCommand = new MvxCommand(AcceptedDialogRefused)); }
		}

		public ICommand RefuseUnacceptedDialogCommand
		{
			get { return _refuseUnacceptedDialogCommand = _refuseUnacceptedDialogCommand ?? new MvxCommand(UnacceptedDialogRefused); }
		}

		public ICommand KeyboardRequestCommand
		{
			get { return _keyboardRequestCommand; }
			set
			{
				if (_keyboardRequestCommand == value)
				{
					return;
				}

				_keyboardRequestCommand = value;
				RaisePropertyChanged(() => KeyboardRequestCommand);
			}
		}

		bool _notificationsEnabled;

		/// <summary>
		/// The setter always calls the notifying service, even when the value is unchanged, and
		/// raises no PropertyChanged; notifications are paused or resumed per recipient.
		/// </summary>
		public bool NotificationsEnabled
		{
			get { return _notificationsEnabled; }
			set
			{
				_notificationsEnabled = value;
				if (_notificationsEnabled)
				{
					_chatNotifyingService.ResumeNotifications(_recepientIdentifier);
				}
				else
				{
					_chatNotifyingService.PauseNotifications(_recepientIdentifier);
				}
			}
		}

		public override string ScreenName
		{
			get
			{
				return "Chat";
			}
		}

		protected override IAnalyticsService AnalyticsService
		{
			get
			{
				return _analyticsService;
			}
		}

		protected override bool FromContact
		{
			get
			{
				return _fromContact;
			}
		}

		protected override int ConferenceId
		{
			get
			{
				return _conferenceId;
			}
		}

		public bool NewChat
		{
			get
			{
				// True only when the screen was opened with the NewChat flag and the user is
				// logged in to this conference.
				return FromContact && _loginService.IsLoggedIn(_conferenceId);
			}
		}

		public bool IsModal
		{
			get
			{
				return _isModal;   
			}
		}

		public ChatDialogViewModel(IChatService chatService, ILoginService loginService, ILogger logger, IAttendeesAccessor attendeesAccessor, ICultureInfoProvider cultureProvider, IChatNotifyingService chatNotifyingService, IChatMessageEntriesTempStore entriesTempStore, IAnalyticsService analyticsService, IAlertServiceResponseSource alertResponseSource)
			: base(loginService)
		{
			_messages = new AsyncObservableRangeCollection<ChatMessageListEntry>();

			_chatService = chatService;
			_loginService = loginService;
			_logger = logger;
			_attendeesAccessor = attendeesAccessor;
			_chatNotifyingService = chatNotifyingService;
			_entriesTempStore = entriesTempStore;
			_analyticsService = analyticsService;
			_alertResponseSource = alertResponseSource;

			// One retry command is shared by every entry; its parameter is the entry to retry.
			_retryMessageCommand = new MvxCommand<ChatMessageListEntry>(OnMessageRetry);
		}
	}
}
