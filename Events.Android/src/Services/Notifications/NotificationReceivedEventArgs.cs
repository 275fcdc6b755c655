/*
 * Event data for a received notification: the typed notification, its conference id and its kind,
 * each set once by the constructor.
 */
namespace Events.Android.Services.Notifications
{
    using System;

    using Events.Android.Services.Notifications.Entities;

    /// <summary>
    /// The type parameter lets handlers read the concrete notification type without a cast.
    /// </summary>
    internal sealed class NotificationReceivedEventArgs<TNotification> : EventArgs
        where TNotification : Notification
    {
        public NotificationReceivedEventArgs(
            TNotification notification,
            int conferenceId,
            NotificationKind kind)
        {
            Notification = notification;
            ConferenceId = conferenceId;
            Kind = kind;
        }

        public TNotification Notification { get; private set; }

        public int ConferenceId { get; private set; }

        public NotificationKind Kind { get; private set; }
    }
}
