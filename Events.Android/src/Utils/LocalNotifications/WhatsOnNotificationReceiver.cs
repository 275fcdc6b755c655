/*
 * Shows a what's-on notification as an in-app dialog or a status-bar notification. Within the
 * currently opened conference the dialog gets a request id and two buttons; otherwise it is a
 * plain OK alert. The status-bar form shows FavoritesCount as the notification number and opens
 * SplashScreenActivity with the serialized notification.
 */
using MvvmCross.Platform;

using Events.Android.ViewModels;

namespace Events.Android.Utils.LocalNotifications
{
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Support.V4.App;

    using Events.Services.Alert;

    [LocalNotificationReceiver(typeof(WhatsOnNotification))]
    internal class WhatsOnNotificationReceiver : LocalNotificationReceiver
    {
        public const string ShowWhatsOnRequestId = "WhatsOnNotificationReceiver#ShowWhatsOnRequestId";

        private readonly WhatsOnNotification _notification;

        public WhatsOnNotificationReceiver(WhatsOnNotification notification)
        {
            _notification = notification;
        }

        protected override void ShowInApplication()
        {
            var alertBuilder = new DialogAlert.Builder(_notification.Title, _notification.Message);

            var conferenceManager = Mvx.Resolve<IConferenceManager>();

            // CurrentConference is read only after IsConferenceOpened is true; a notification for
            // another conference, or when none is open, gets just the OK button.
            if (conferenceManager.IsConferenceOpened && conferenceManager.CurrentConference.Id == _notification.ConferenceId)
            {
                // No bundle is attached here, unlike the favorite receiver; only the request
                // identifier goes with the dialog.
                alertBuilder.WithRequestIdentifier(ShowWhatsOnRequestId);

                alertBuilder.WithPositive(Strings.Notification_submit_button);
                alertBuilder.WithNegative(Strings.Notification_cancel_button);
            }
            else
            {
                alertBuilder.WithPositive(Strings.Common_OK);
            }

            AlertService.Instance.Schedule(alertBuilder.Build());
        }

        protected override void ShowInStatusBar(Context context)
        {
            var pendingIntent = new LocalNotificationIntentBuilder(context).BuildActivityPendingIntent(_notification);

            var notification = new NotificationCompat.Builder(context)
                .SetContentIntent(pendingIntent)
                .SetNumber(_notification.FavoritesCount)
                .SetContentTitle(context.Resources.GetString(Resource.String.app_name))
                .SetContentText(_notification.Message)
                .SetStyle(new NotificationCompat.BigTextStyle().BigText(_notification.Message))
                .SetLargeIcon(BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.ic_launcher))
                .SetSmallIcon(Resource.Drawable.ic_notification)
                .SetAutoCancel(true)
                .Build();

            SendToNotificationManager(context, _notification.Id, notification);
        }
    }
}
