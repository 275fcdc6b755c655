/*
 * Holds the intent action strings for notifications, so one side can set an action and the other
 * can compare it: show a notification, open one, open a web notification, show favorites, open a
 * favorite event, or open What's On. Each value shares one prefix that names a consumer service,
 * and matching is by the exact string.
 */
using System;

namespace Events.Android.Services.Notifications
{
    internal static class NotificationsIntentProtocol
    {
        /// <summary>
        /// The string's suffix is ActionShow, which is shorter than the constant's name; only the
        /// string value matters when matching.
        /// </summary>
        public const String ActionShowNotification
                = "Events.Android.Services.Notifications.ScheduledNotificationsConsumerService.ActionShow";

        public const String ActionOpenNotification
                = "Events.Android.Services.Notifications.ScheduledNotificationsConsumerService.ActionOpenNotification";

        public const String ActionOpenWebNotification
                = "Events.Android.Services.Notifications.ScheduledNotificationsConsumerService.ActionOpenWebNotification";

        public const String ActionShowFavorites
                = "Events.Android.Services.Notifications.ScheduledNotificationsConsumerService.ActionShowFavorites";

        public const String ActionOpenFavoriteEvent
                = "Events.Android.Services.Notifications.ScheduledNotificationsConsumerService.ActionOpenFavoriteEvent";

        public const String ActionOpenWhatsOn
                = "Events.Android.Services.Notifications.ScheduledNotificationsConsumerService.ActionOpenWhatsOn";
    }
}
