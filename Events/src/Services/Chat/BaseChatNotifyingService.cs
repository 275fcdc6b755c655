/*
 * Receives incoming chat notifications, drops the ones for chats that are paused, finds the other
 * chat user and hands a description of the notification and that user to Show, which subclasses
 * implement. Pausing is tracked in a set of chat identifiers that is guarded by a lock, so it can
 * be changed from any thread. The user is looked up locally first and then remotely, limited to
 * the locale that matches the current user's language for the conference. Failures are written to
 * the log and are not passed to the caller; because the method is async void, the caller cannot
 * await it either.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Events.DAL;
using Events.Domain.Entities;
using Events.Services.Login;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Core.ViewModels;

namespace Events.Services.Chat
{
    public abstract class BaseChatNotifyingService : MvxNavigatingObject, IChatNotifyingService
    {
        #region Inner types

        protected class NotificationDescription
        {
            public NotificationDescription(string title, string message, bool showImmediate)
            {
                Title = title;
                Message = message;
                ShowImmediate = showImmediate;
            }

            public string Title { get; }

            public string Message { get; }

            public bool ShowImmediate { get;}
        }
            
        /// <summary>
        /// ThumbnailUrl is the only value that can be set after construction.
        /// </summary>
        protected class RecepientDescription
        {
            public RecepientDescription(string username, string chatIdentifier, bool shouldAccept)
            {
                Username = username;
                ChatIdentifier = chatIdentifier;
                ShouldAccept = shouldAccept;
            }

            public string Username { get; }

            public string ChatIdentifier { get; }

            public bool ShouldAccept { get; }

            public string ThumbnailUrl { get; set; }
        }

        #endregion

        private readonly IAttendeesAccessor _attendeesAccessor;
        /// <summary>
        /// Holds the chat identifiers whose notifications are paused; it is only touched while
        /// holding _notNotifyLock.
        /// </summary>
        private readonly HashSet<string> _notNotifyIdentifiers;
        private readonly object _notNotifyLock;

        protected BaseChatNotifyingService(IAttendeesAccessor attendeesAccessor)
        {
            _attendeesAccessor = attendeesAccessor;
            _notNotifyIdentifiers = new HashSet<string>();
            _notNotifyLock = new object();
        }

        /// <summary>
        /// Removing an identifier that was never paused does nothing.
        /// </summary>
        public void ResumeNotifications(string identifier)
        {
            MvxTrace.TaggedError(GetType().Name, "ResumeNotifications({0})", identifier);
            lock (_notNotifyLock)
            {
                _notNotifyIdentifiers.Remove(identifier);
            }
        }

        /// <summary>
        /// The set keeps no count, so pausing a chat twice and resuming it once leaves it resumed.
        /// </summary>
        public void PauseNotifications(string identifier)
        {
            MvxTrace.TaggedError(GetType().Name, "PauseNotifications({0})", identifier);
            lock (_notNotifyLock)
            {
                _notNotifyIdentifiers.Add(identifier);
            }
        }

        public bool IsPaused(string id)
        {
            lock (_notNotifyLock)
            {
                return _notNotifyIdentifiers.Contains(id);
            }
        }
        
        public async void ProcessChatNotificationAsync(
            string notificationTitle,
            int notificationConferenceId,
            string notificationChatIdentifier,
            string shortUsername,
            string shortMessage,
            bool notificationShouldAccept,
            bool showDialogImmediate = false)
        {
            MvxTrace.Trace(GetType().Name, "ProcessChatNotification({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                notificationTitle, notificationConferenceId, notificationChatIdentifier,
                shortUsername, shortMessage, notificationShouldAccept, showDialogImmediate);

            // Pausing is checked once, before the lookups, so a pause that comes in while they are
            // awaited does not stop this notification.
            lock (_notNotifyLock)
                if (_notNotifyIdentifiers.Contains(notificationChatIdentifier))
                    return;

            try
            {

                // Because of ConfigureAwait(false), the rest of the method, including Show, may
                // run on a different thread than the caller's.
                var otherParty = await _attendeesAccessor.FindAttendeeAsync(
                            (Attendee a) => a.ChatIdentifier == notificationChatIdentifier)
                        .ConfigureAwait(false);

                if (otherParty == null)
                {
                    // The remote lookup is limited to the locale that matches the language of the
                    // logged-in user for this conference.
                    var language = Mvx.Resolve<ILoginService>().UserInfo(notificationConferenceId).Language;
                    otherParty = await _attendeesAccessor.FindRemoteAttendeeAsync(
                            (Attendee a) => a.ChatIdentifier == notificationChatIdentifier && a.Locale == language)
                        .ConfigureAwait(false);
                }

                // This exception is caught by the handler below and only logged, so the
                // notification is dropped.
                if (otherParty == null)
                    throw new Exception("Cannot process chat notification because attendee not found.");

                var notification = new NotificationDescription(notificationTitle, shortMessage, showDialogImmediate);
                var other =
                    new RecepientDescription(otherParty.FullName, otherParty.ChatIdentifier, notificationShouldAccept)
                    {
                        ThumbnailUrl = otherParty.ThumbnailUrl
                    };

                MvxTrace.Trace("Other chat user name = {0}, isAccepted = {1}", otherParty.FullName,
                    notificationShouldAccept);

                Show(notificationConferenceId, notification, other);
            }
            catch (Exception e)
            {
                MvxTrace.TaggedError(GetType().Name, "Cannot show notification. Error: {0}", e.Message);
            }
        }


        /// <summary>
        /// Called with the conference, the text to display and the other chat user once that user
        /// is found; the implementation decides how to present them.
        /// </summary>
        protected abstract void Show(int conferenceId,
            NotificationDescription notification,
            RecepientDescription recepient);
    }
}
