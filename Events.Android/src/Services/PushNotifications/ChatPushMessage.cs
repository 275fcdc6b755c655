/*
 * Carries a chat push notification from intent extras through a parcel to its display. TryCreate
 * builds it from the push intent, and Fill and FromParcel move it through ParcelablePushMessage.
 * ShowInApp either opens the chat dialog or posts a status bar notification.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Events.Android.MVX;
using Events.Android.Navigation;
using Events.Services.Chat;
using Events.Utils;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.Android.Services.PushNotifications
{
	internal sealed class ChatPushMessage : IPushMessage
	{
        private const string KeyChatUsername = "chatUsername";
        private const string KeyChatMessage = "chatMessage";
        private const string KeyChatIdentifier = "chatIdentifier";
        private const string KeyTitleInfo = "notificationTitle";
        private const string KeyConferenceId = "eventId";
        private const string KeyChatShouldAcceptInfo = "shouldAccept";

		private readonly string _message;
		private readonly string _username;
		private readonly string _identifier;
		private readonly string _title;
        private readonly int _conferenceId;
        private readonly bool _shouldAccept;

		public ChatPushMessage(string title, string message, string username, string identifier, int conferenceId, bool shouldAccept)
		{
			_title = title;
			_message = message;
			_username = username;
			_identifier = identifier;
            _conferenceId = conferenceId;
            _shouldAccept = shouldAccept;
		}

		/// <summary>
		/// Succeeds only when eventId parses as an int, shouldAccept parses as a bool and the four
		/// text extras are all non-empty; on any failure result is null. A missing extra reads as
		/// null and fails its parse. For example, eventId "42" and shouldAccept "true" give 42 and
		/// true, while shouldAccept "1" fails.
		/// </summary>
		public static bool TryCreate(Intent src, out ChatPushMessage result)
		{
			var message = src.GetStringExtra(KeyChatMessage);
			var username = src.GetStringExtra(KeyChatUsername);
			var identifier = src.GetStringExtra(KeyChatIdentifier);
            var title = src.GetStringExtra(KeyTitleInfo);

            if (!int.TryParse(src.GetStringExtra(KeyConferenceId), out var conferenceId))
            {
                result = null;
                return false;
            }

            if (!bool.TryParse(src.GetStringExtra(KeyChatShouldAcceptInfo), out var shouldAccept))
            {
                result = null;
                return false;
            }

            var r = !new[]
			{
				message, username, identifier, title
			}.Any(string.IsNullOrEmpty);

            result = r ? new ChatPushMessage(title, message, username, identifier, conferenceId, shouldAccept) : null;
			return r;
		}

		/// <summary>
		/// Reads fields in the order Fill writes them, after ParcelablePushMessage has consumed the
		/// type tag; the final int is 1 when shouldAccept is true.
		/// </summary>
		internal static IPushMessage FromParcel(Parcel parcel)
		{
			return new ChatPushMessage(
				parcel.ReadString(),
				parcel.ReadString(),
				parcel.ReadString(),
				parcel.ReadString(),
				parcel.ReadInt(),
                parcel.ReadInt() == 1);
		}

		/// <summary>
		/// Any change to this order has to be mirrored in FromParcel.
		/// </summary>
		public void Fill(Parcel dest)
		{
			dest.WriteString(_title);
			dest.WriteString(_message);
			dest.WriteString(_username);
			dest.WriteString(_identifier);
			dest.WriteInt(_conferenceId);
			dest.WriteInt(_shouldAccept ? 1 : 0);
		}

		public override string ToString()
		{
			return string.Format(
				"[ChatMessage: title={0}, message={1}, username={2}, identifier={3}]",
				_title,
				_message,
				_username,
				_identifier);
		}

		public void NotifyStatusBar(Context context)
		{
			new PushMessageNotification(context, this, _title, _message).Show();
		}

		internal void SendToService(IChatNotifyingService chatService)
		{
			chatService.ProcessChatNotificationAsync(_title, _conferenceId, _identifier, _username, _message, _shouldAccept, false);
		}

		public void ShowInApp(AndroidActivityTaskLauncher launcher, bool fromNotification)
		{
            // From a notification tap the chat dialog opens modally, unless the resolved chat
            // service reports this chat paused, in which case nothing happens; any other call
            // posts a status bar notification instead.
            if (fromNotification)
            {
                if (MvxUtils.SafeTryResolve<IChatNotifyingService>(out var chatService) && chatService.IsPaused(_identifier))
                {
                    MvxTrace.TaggedTrace(nameof(ChatPushMessage), () => $"#ShowInApp(fromNotification={fromNotification}): skip - chatService is paused");
                    return;
                }
                var parameters = new MvxBundle();
				parameters.Write(new ChatDialogViewModel.Parameters
				{
					ConferenceId = _conferenceId,
                    RecepientName = _username,
                    RecepientIdentifier = _identifier,
                    ShouldAcceptContact = _shouldAccept,
                    IsModal = true
				});
				// Hands the view model request, carrying the parameters bundle, to the launcher.
				launcher.LaunchApplicationAndStartRequest(new MvxViewModelRequest<ChatDialogWithServiceMessagesViewModel>(
					parameters,
					null,
					new MvxRequestedBy(MvxRequestedByType.Bookmark)
				));
            }
            else
            {
                NotifyStatusBar(launcher.Context);
            }
		}

		/// <summary>
		/// Show always goes to the status bar, whether or not the app is in the foreground.
		/// </summary>
		public void Show(Context context)
		{
			NotifyStatusBar(context);
		}
	}
}
