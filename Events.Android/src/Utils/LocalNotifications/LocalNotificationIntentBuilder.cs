using System;

using Android.App;
using Android.Content;


using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.Android.Utils.LocalNotifications
{
    internal class LocalNotificationIntentBuilder
    {
        public const string NotificationTypeKey = "__notificationType";

        public const string NotificationContentKey = "__notificationContent";

        /// <summary>
        /// Seeded from the current millisecond. It only supplies request codes for pending intents.
        /// </summary>
        private static readonly Random _random = new Random(DateTime.Now.Millisecond);

        private readonly Context _context;

        public LocalNotificationIntentBuilder(Context context)
        {
            _context = context;
        }

        /// <summary>Builds new activity <see cref="PendingIntent" /> to handle the <paramref name="notification" />.</summary>
        /// <returns>New activity <see cref="PendingIntent" />.</returns>
        /// <param name="notification">Notification to handle.</param>
        public PendingIntent BuildActivityPendingIntent(ScheduledNotification notification)
        {
            var intent = BuildActivityIntent(notification);
            // Each pending intent gets a random request code. If intents shared a code,
            // UpdateCurrent would replace the extras of an earlier notice still on screen, and
            // tapping it would open the newer payload.
            return PendingIntent.GetActivity(_context, _random.Next(), intent, PendingIntentFlags.UpdateCurrent);
        }

        /// <summary>Builds new activity <see cref="Intent" /> to handle the <paramref name="notification" />.</summary>
        /// <returns>New activity <see cref="Intent" />.</returns>
        /// <param name="notification">Notification to handle.</param>
        public Intent BuildActivityIntent(ScheduledNotification notification)
        {
            var intent = new Intent(_context, typeof(SplashScreenActivity));
            AdjustIntentWithNotification(intent, notification);
            return intent;
        }

        /// <summary>
        /// Adds notification data to the intent and adjusts intent to handle notification.
        /// </summary>
        /// <param name="intent">Intent.</param>
        /// <param name="notification">Notification to handle.</param>
        public static void AdjustIntentWithNotification(Intent intent, ScheduledNotification notification)
        {
            // The full type name, e.g.
            // "Events.Android.Utils.LocalNotifications.FavoriteNotification", keeps the concrete
            // type. The JSON payload alone does not record it.
            var notificationTypeName = notification.GetType().FullName;
            var jsonConverter = Mvx.Resolve<IMvxJsonConverter>();
            var payload = jsonConverter.SerializeObject(notification);

            // NewTask is needed to start an activity from a non-activity context. SetFlags
            // replaces any flags already on the intent.
            intent.SetFlags(ActivityFlags.NewTask);
            intent.PutExtra(NotificationTypeKey, notificationTypeName);
            intent.PutExtra(NotificationContentKey, payload);
        }
    }
}
