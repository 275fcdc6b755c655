/*
 * Records on a receiver class the notification type it handles, as each receiver here applies it.
 */
using System;

namespace Events.Android.Utils.LocalNotifications
{
    public class LocalNotificationReceiverAttribute : Attribute
    {
        public LocalNotificationReceiverAttribute(Type notificationType)
        {
            NotificationType = notificationType;
        }

        public Type NotificationType { get; }
    }
}
