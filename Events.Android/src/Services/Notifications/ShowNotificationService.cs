/*
 * An internal intent service that relays notification intents inside the app as ordered
 * broadcasts. The static helpers start it with the Show or Open action, plus extras holding the
 * serialized notification, its kind and the conference id. OnHandleIntent copies the action and
 * all extras into a new broadcast intent. The status bar presenter's pending intents reach it with
 * the Open action and the same extras.
 */
using System;
using global::Android.App;
using global::Android.Content;
using global::Android.Util;
using Events.Android.Services.Notifications.Entities;

namespace Events.Android.Services.Notifications
{
    /// <summary>
    /// Not exported, so only components of this app can start it.
    /// </summary>
    [Service(Exported = false)]
    internal class ShowNotificationService : IntentService
    {
        public ShowNotificationService()
        {
        }
        
        protected override void OnHandleIntent(Intent intent)
        {
            Log.Debug(GetType().Name, "OnHandleIntent: {0}", intent.Action);

            // The rebuilt intent names no component but is limited to this app's package, so any
            // receiver in this app registered for the action gets it.
            BaseContext.SendOrderedBroadcast(
                new Intent(intent.Action).PutExtras(intent.Extras).SetPackage(PackageName),
                null);
        }

        public static void ShowNotification(Context context, Notification notification, NotificationKind kind, int conferenceId)
        {
            using (var intent = CreateSelfIntent(context, Actions.Show, notification, kind, conferenceId))
            {
                context.StartService(intent);
            }
        }

        public static void OpenNotification(Context context, Notification notification, NotificationKind kind, int conferenceId)
        {
            using (var intent = CreateSelfIntent(context, Actions.Open, notification, kind, conferenceId))
            {
                context.StartService(intent);
            }
        }

        /// <summary>
        /// Uses the same extra names as the presenter's pending intent, so the relayed broadcast
        /// has the same shape whichever path started the service.
        /// </summary>
        private static Intent CreateSelfIntent(Context context, string action, Notification notification, NotificationKind kind, int conferenceId)
        {
            return new Intent(context, typeof(ShowNotificationService))
                   .SetAction(action)
                   .PutExtra("notification", notification.ToBundle())
                   .PutExtra("kind", (int)kind)
                   .PutExtra("conferenceId", conferenceId);
        }

        /// <summary>
        /// The same strings serve as the service's own intent actions and as the actions of the
        /// relayed broadcasts.
        /// </summary>
        public static class Actions
        {
            public const string Open = "com.quasalia.events.OPEN_NOTIFICATION";
            public const string Show = "com.quasalia.events.SHOW_NOTIFICATION";
        }
    }
}
