/*
 * Posts notifications to the Android status bar. Each Show method builds a NotificationCompat
 * builder and attaches a pending intent. A tap on the notification sends the Open action back to
 * ShowNotificationService, with the serialized notification, its kind and the conference id as
 * extras. The notification is posted under its Id, so a later post with the same Id replaces it.
 * The What's On variant shows a count of favorites and a fixed text in place of the notification's
 * own title and message.
 */
using System;
using System.Linq;
using global::Android.App;
using global::Android.Content;
using global::Android.Graphics;
using global::Android.Support.V4.App;
using Events.Android.Services.Notifications.Entities;

namespace Events.Android.Services.Notifications.Presentation
{
    internal sealed class StatusbarNotificationsPresenter
    {
        private readonly Context _context;
        private readonly Random _random;
        
        public StatusbarNotificationsPresenter(Context context)
        {
            _context = context;
            // Seeded with the millisecond part of the current time, which is a value from 0 to
            // 999.
            _random = new Random(DateTime.UtcNow.Millisecond);
        }

        /// <summary>
        /// Pending intents that differ only in extras count as the same, and UpdateCurrent would
        /// overwrite the extras of an earlier one. A random request code keeps each notification's
        /// extras apart, unless the same code happens to come up twice.
        /// </summary>
        private PendingIntent BuildOpenIntent(Notification notification, NotificationKind kind, int conferenceId)
        {
            return PendingIntent.GetService(
                _context,
                _random.Next(),
                new Intent(_context, typeof (ShowNotificationService))
                    .SetAction(ShowNotificationService.Actions.Open)
                    .PutExtra("notification", notification.ToBundle())
                    .PutExtra("kind", (int)kind)
                    .PutExtra("conferenceId", conferenceId),
                PendingIntentFlags.UpdateCurrent);
        }

        public void ShowNotification(Notification notification, int conferenceId, NotificationKind kind)
        {
            // The pending intent, builder and manager wrappers are disposed as soon as Notify
            // returns.
            using (var intent = BuildOpenIntent(notification, kind, conferenceId))
            using (var builder = CreateNotificationBuilder(notification)

                                 // Tapping on groupped notification
                                 .SetContentIntent(intent))
            using (var manager = GetNotificationManager())
            {
                manager.Notify(notification.Id, builder.Build());
            }
        }

        /// <summary>
        /// The number badge shows how many favorites the notification holds.
        /// </summary>
        public void ShowWhatsOn(WhatsOnNotification notification, int conferenceId)
        {
            using (var intent = BuildOpenIntent(notification, NotificationKind.WhatsOn, conferenceId))
            using (var builder = CreateWhatsOnBuilder(notification)
				// Tapping on groupped notification
				.SetContentIntent(intent))
            using (var manager = GetNotificationManager())
            {
                manager.Notify(notification.Id, builder.Build());
            }
        }

        /// <summary>
        /// Behaves like ShowNotification with the kind fixed to Favorites.
        /// </summary>
        public void ShowFavorite(FavoriteNotification notification, int conferenceId)
        {
            using (var intent = BuildOpenIntent(notification, NotificationKind.Favorites, conferenceId))
            using (var builder = CreateNotificationBuilder(notification)

                                 // Tapping on groupped notification
                                 .SetContentIntent(intent))
            using (var manager = GetNotificationManager())
            {
                manager.Notify(notification.Id, builder.Build()); 
            }
        }

        // Helpers.

        private NotificationManager GetNotificationManager()
        {
            return (NotificationManager)_context.GetSystemService(Context.NotificationService);
        }

        private NotificationCompat.Builder CreateWhatsOnBuilder(WhatsOnNotification notification)
        {
            return CreateGroupBuilder()
				.SetNumber(notification.Favorites.Count)
                .SetContentText(Strings.Notification_some_reports_title);
        }

        /// <summary>
        /// With auto-cancel, tapping removes the notification from the status bar.
        /// </summary>
        private NotificationCompat.Builder CreateNotificationBuilder(Notification notification)
        {
            return new NotificationCompat.Builder(_context)
                .SetContentTitle(notification.Title)
                .SetLargeIcon(BitmapFactory.DecodeResource(_context.Resources, Resource.Drawable.notification_icon))
                .SetSmallIcon(Resource.Drawable.notification_small_icon)
                .SetAutoCancel(true)
                .SetContentText(notification.Message);
        }

        /// <summary>
        /// Sets no title or text, so callers add their own content.
        /// </summary>
        private NotificationCompat.Builder CreateGroupBuilder()
        {
            return new NotificationCompat.Builder(_context)
                .SetLargeIcon(BitmapFactory.DecodeResource(_context.Resources, Resource.Drawable.notification_icon))
                .SetSmallIcon(Resource.Drawable.notification_small_icon)
                .SetAutoCancel(true);
        }
    }
}
