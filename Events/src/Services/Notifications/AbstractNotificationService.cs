/*
 * Declares the scheduling contract for notifications tied to an event, keyed by notification type
 * and object id, plus a shared offset constant of 5.
 */
namespace Events.Services.Notifications
{
    using Events.Utils;

    public abstract class AbstractNotificationService
    {
        public const double ReportNotificationTimeOffset = 5d;

        public abstract void ScheduleNotification(int eventId, NotificationType notificationType, int objectId);

        public abstract void StopScheluleNotification(int eventId, NotificationType notificationType, int objectId);

        public abstract void StopAllScheduleNotifications(int eventId, NotificationType notificationType);
    }
}
