/*
 * Shows a favorite-event notification either as an in-app dialog or as a status-bar notification.
 * The dialog carries a request id, the event id and two buttons only when the notification belongs
 * to the currently opened conference; otherwise it is a plain OK alert. The status-bar form opens
 * SplashScreenActivity through LocalNotificationIntentBuilder, with the notification serialized
 * into the intent.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Support.V4.App;

using Events.Services.Alert;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.Android.Utils.LocalNotifications
{
    /// <summary>
    /// Links this receiver to FavoriteNotification.
    /// </summary>
    [LocalNotificationReceiver(typeof(FavoriteNotification))]
    internal class FavoriteNotificationReceiver : LocalNotificationReceiver
    {
        public const string ShowEventRequestId = "FavoriteNotificationReceiver#ShowEventRequestId";

        public const string EventIdRequestKey = "FavoriteNotificationReceiver#EventIdRequestKey";

        private readonly FavoriteNotification _notification;

        public FavoriteNotificationReceiver(FavoriteNotification notification)
        {
            _notification = notification;
        }

        protected override void ShowInApplication()
        {
            var alertBuilder = new DialogAlert.Builder(_notification.Title, _notification.Message);

            var conferenceManager = Mvx.Resolve<IConferenceManager>();

            // The && order matters: CurrentConference is read only once a conference is open.
            // Notifications from another conference, or with none open, get only the OK alert.
            if (conferenceManager.IsConferenceOpened && conferenceManager.CurrentConference.Id == _notification.ConferenceId)
            {
                // The event id travels as a string: EventId 42 is stored as "42" under
                // EventIdRequestKey.
                var bundle = new MvxBundle(new Dictionary<string, string>
                    {
                        { EventIdRequestKey, _notification.EventId.ToString() }
                    });

                alertBuilder.WithRequestIdentifier(ShowEventRequestId);
                alertBuilder.WithRequestBundle(bundle);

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
            // The builder uses a random request code and UpdateCurrent; tapping starts
            // SplashScreenActivity with the notification's type name and JSON payload.
            var pendingIntent = new LocalNotificationIntentBuilder(context).BuildActivityPendingIntent(_notification);

            var notification = new NotificationCompat.Builder(context)
                .SetContentIntent(pendingIntent)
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
