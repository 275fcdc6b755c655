/*
 * Schedules local notifications as exact wake-up alarms that start LocalNotificationsHanderService
 * with the notification written into the intent. Favourite notifications are tracked in a static
 * map keyed by UTC time. The first favourite at a time gets its own alarm. Once a second,
 * different favourite arrives, every alarm at that time is cancelled and replaced by one summary
 * alarm five minutes earlier, which carries the count. An alarm is identified by a request code
 * derived from the notification's id and conference id, so scheduling and cancelling must build
 * the same intent and code to reach the same alarm.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Events.IOC;
using Events.Logging;
using MvvmCross.Platform.Droid;
using Android.Support.V4.App;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Events.Utils;
using MvvmCross.Platform.Droid;
using Android.Support.V4.App;
using System.Collections.Generic;
using Events.Android.Utils.LocalNotifications;
using MvvmCross.Droid.Platform;
using Android.Support.V4.App;
using Android.OS;

namespace Events.Android.Services.Notifications
{
    [Implementation(Scope = Scope.LifetimeScope)]
    internal sealed class NotificationsScheduler : INotificationsScheduler
    {
        private readonly Context _context;
        private readonly ILogger _logger;

        /// <summary>
        /// Static, so every instance shares it and it lasts as long as the process, whatever the
        /// instance scope; each access locks on it.
        /// </summary>
        private static readonly Dictionary<DateTime, List<FavoriteNotification>> _favoriteNotificationsByTimeMap =
            new Dictionary<DateTime, List<FavoriteNotification>>();

        public NotificationsScheduler(IMvxAndroidGlobals androidGlobals, ILogger logger)
        {
            _context = androidGlobals.ApplicationContext;
            _logger = logger;
        }


        public void ScheduleNotification(ScheduledNotification notification)
        {
            ScheduleNotification(notification, TimeSpan.Zero);
        }

        public void ScheduleFavoriteNotification(FavoriteNotification notification, TimeSpan timeOffset)
        {
            _logger.Info("Scheduling favorite notification: {0}", notification);

            // singleNotification becomes true when another id is already listed at this time.
            // Example: favourite 7 at 10:00 arrives first and gets its own alarm; favourite 9 at
            // 10:00 then finds 7 and switches to the summary.
            bool singleNotification = false;
            lock (_favoriteNotificationsByTimeMap)
            {
                if (!_favoriteNotificationsByTimeMap.ContainsKey(notification.TimeUtc))
                {
                    _favoriteNotificationsByTimeMap.Add(notification.TimeUtc, new List<FavoriteNotification>());
                }
                else if (_favoriteNotificationsByTimeMap[notification.TimeUtc].Any(n => n.Id != notification.Id))
                {
                    singleNotification = true;
                }
                // Adding only when the id is absent keeps a rescheduled favourite from being
                // counted twice.
                if (_favoriteNotificationsByTimeMap[notification.TimeUtc].All(n => n.Id != notification.Id))
                {
                    _favoriteNotificationsByTimeMap[notification.TimeUtc].Add(notification);
                }

            }
            if (!singleNotification)
            {
                ScheduleNotification(notification, timeOffset);
            }
            else
            {
                // The summary ignores timeOffset and uses its own fixed offset.
                ScheduleWhatsOnNotification(notification.ConferenceId, notification.TimeUtc);
            }
        }

        /// <summary>
        /// Negative (minutes since 1970), so it is never a favourite's id, and one per time, so a
        /// summary at another time keeps its own alarm.
        /// </summary>
        private static int WhatsOnRequestCode(WhatsOnNotification notification)
        {
            return -(int)(notification.TimeUtc.ToUnixTimestampSeconds() / 60);
        }

        private void ScheduleWhatsOnNotification(int conferenceId, DateTime time)
        {
            List<FavoriteNotification> notificationsAtTime;
            lock (_favoriteNotificationsByTimeMap)
            {
                // Works on a copy, so the alarms are cancelled outside the lock.
                notificationsAtTime = new List<FavoriteNotification>(_favoriteNotificationsByTimeMap[time]);
            }
            // Only their alarms go: the favourites stay in the map, so a later one at this time
            // joins the summary instead of getting its own alarm.
            foreach (FavoriteNotification notification in notificationsAtTime)
            {
                CancelAlarm(notification);
            }

            var whatsOn = new WhatsOnNotification
                          {
                              TimeUtc = time,
                              Message = Strings.Notification_some_reports_title,
                              ConferenceId = conferenceId
                          };
            whatsOn.Id = WhatsOnRequestCode(whatsOn);
            // The count includes the favourite that triggered the summary, because it was added to
            // the map before the copy was taken.
            whatsOn.FavoritesCount = notificationsAtTime.Count;
            // Five minutes before the slot. A summary for the same time and conference has the
            // same request code, so UpdateCurrent replaces the earlier summary and each new
            // favourite refreshes the count.
            ScheduleNotification(whatsOn, TimeSpan.FromMinutes(-5));
        }

        public void StopSchedulingNotification(ScheduledNotification notification)
        {
            _logger.Info("Cancelling notification: {0}", notification);
            if (notification is FavoriteNotification)
            {
                FavoriteNotification favoriteNotification = notification as FavoriteNotification;
                lock (_favoriteNotificationsByTimeMap)
                {
                    foreach (List<FavoriteNotification> notifications in _favoriteNotificationsByTimeMap.Values)
                    {
                        // This searches every time's list, so the caller needs no time. An emptied
                        // list stays in the map, and the next favourite at that time gets its own
                        // alarm because Any finds no other id.
                        notifications.RemoveAll(n => n.Id == favoriteNotification.EventId);
                    }
                }
            }
            // Other notifications, such as a summary, only lose their alarm.
            CancelAlarm(notification);
        }

        private void CancelAlarm(ScheduledNotification notification)
        {
            // The alarm manager matches the pending intent by its request code and intent, so both
            // are rebuilt exactly as in ScheduleNotification; CancelCurrent also cancels the
            // matching pending intent itself.
            using (var alarmManager = _context.GetSystemService(Context.AlarmService) as AlarmManager)

            using (var notificationIntent = IntentForNotification(notification))

            using (var pendingIntent = PendingIntent.GetService(
                    _context,
                    NotificationRequestCode(notification),
                    notificationIntent,
                    PendingIntentFlags.CancelCurrent))
            {
                alarmManager.Cancel(pendingIntent);
            }
        }
        private void ScheduleNotification(ScheduledNotification notification, TimeSpan timeOffset)
        {
            _logger.Debug("Scheduling notification: {0}", notification.ToString());

            using (var notificationIntent = IntentForNotification(notification))
            using (var pendingIntent = PendingIntent.GetService(
                    _context,
                    NotificationRequestCode(notification),
                    notificationIntent,
                    PendingIntentFlags.UpdateCurrent))
            using (var alarmManager = _context.GetSystemService(Context.AlarmService) as AlarmManager)
            {
                DateTime notificationTime = notification.TimeUtc;

                // Example: TimeUtc 10:00 with an offset of -15 minutes gives 09:45 in Unix
                // seconds; it is multiplied by 1000 because the alarm manager takes milliseconds
                // since the epoch.
                long notificationTimestamp = notificationTime.Add(timeOffset).ToUnixTimestampSeconds();

                _logger.Debug("Scheduling for utime: {0}", notificationTimestamp);

                // From API level 19 the system may defer Set, so SetExact is used there; RtcWakeup
                // wakes the device at that wall-clock time.
                if ((int)Build.VERSION.SdkInt >= 19)
                {
                    alarmManager.SetExact(AlarmType.RtcWakeup, notificationTimestamp * 1000, pendingIntent);

                }
                else
                {
                    alarmManager.Set(AlarmType.RtcWakeup, notificationTimestamp * 1000, pendingIntent);
                }
            }
        }
        /// <summary>
        /// It's important that different notifications have different requestCodes, 
        /// otherwise the system will happily replace one with another.
        /// </summary>
        /// <param name="notification"></param>
        /// <returns></returns>
        private int NotificationRequestCode(ScheduledNotification notification)
        {
            // Example: Id 5 and ConferenceId 2 give 13*17+5 = 226, then 226*17+2 = 3844. The
            // negative id of a summary keeps its code apart from those of favourites.
            int requestCode = 13; // normally a prime number is used, 13 also subjectively represents bad luck

            // Make sure notifications linked to different events don't coalesce
            requestCode = requestCode * 17 + notification.Id;

            // Make notifications different between conferences just to be on a safe side
            requestCode = requestCode * 17 + notification.ConferenceId;

            return requestCode;
        }

        private Intent IntentForNotification(ScheduledNotification notification)
        {
            // An explicit intent aimed at the handler service; the builder writes the notification
            // into it, and the service rebuilds a receiver from those extras.
            var intent = new Intent(_context, typeof (LocalNotificationsHanderService));
            LocalNotificationIntentBuilder.AdjustIntentWithNotification(intent, notification);
            return intent;
        }
    }

}
