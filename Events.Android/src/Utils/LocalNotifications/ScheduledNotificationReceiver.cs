/*
 * Receiver for plain ScheduledNotification data: in the app it shows a one-button OK dialog, and
 * in the status bar a notification that opens SplashScreenActivity when tapped and then dismisses
 * itself.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Support.V4.App;

using Events.Services.Alert;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.Android.Utils.LocalNotifications
{
    [LocalNotificationReceiver(typeof(ScheduledNotification))]
    internal class ScheduledNotificationReceiver : LocalNotificationReceiver
    {
        private readonly ScheduledNotification _notification;

        public ScheduledNotificationReceiver(ScheduledNotification notification)
        {
            _notification = notification;
        }

        protected override void ShowInApplication()
        {
            // Uses Message when present and falls back to Title, e.g. a null Message with Title
            // "Break" shows "Break".
            var alert =
                new DialogAlert.Builder(_notification.Message ?? _notification.Title)
                               .WithPositive(Strings.Common_OK)
                               .Build();

            AlertService.Instance.Schedule(alert);
        }

        protected override void ShowInStatusBar(Context context)
        {
            var pendingIntent = new LocalNotificationIntentBuilder(context).BuildActivityPendingIntent(_notification);

            // Unlike the in-app dialog, the status-bar text is Title only, both collapsed and in
            // the expanded big-text view.
            var notification = new NotificationCompat.Builder(context)
                .SetContentIntent(pendingIntent)
                .SetContentTitle(context.Resources.GetString(Resource.String.app_name))
                .SetContentText(_notification.Title)
                .SetStyle(new NotificationCompat.BigTextStyle().BigText(_notification.Title))
                .SetLargeIcon(BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.ic_launcher))
                .SetSmallIcon(Resource.Drawable.ic_notification)
                .SetAutoCancel(true)
                .Build();

            // The notification's Id is passed along as the identifier of the posted notification.
            SendToNotificationManager(context, _notification.Id, notification);
        }
    }
}
