/*
 * Turns notification broadcasts into UI. OnReceive dispatches on the intent action. The show path
 * reads the kind, the nested notification bundle, the conference id and the locale from the
 * extras. It then rebuilds the matching notification entity from the bundle and hands it to
 * StatusbarNotificationsPresenter, under a temporarily switched string culture. The open path
 * launches the splash screen. NotificationReceivedEventArgs carries one typed notification
 * together with its conference id and kind.
 */
namespace Events.Android.Services.Notifications
{
    using System;
    using System.Globalization;

    using global::Android.App;
    using global::Android.Content;
    using global::Android.OS;
    using global::Android.Util;
    using Events.Android.Services.Notifications.Entities;
    using Events.Android.Services.Notifications.Presentation;

    /// <summary>
    /// Only the show action is declared in the filter; OnReceive also matches the open action and
    /// logs a warning for any other action.
    /// </summary>
    [BroadcastReceiver(Exported = false)]
    [IntentFilter(new[] { "com.quasalia.events.SHOW_NOTIFICATION" }, Priority = 0)]
    internal sealed class FinalShowNotificationReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            switch (intent.Action)
            {
                case "com.quasalia.events.SHOW_NOTIFICATION":
                    ShowNotification(context, intent.Extras);
                    break;
                case "com.quasalia.events.OPEN_NOTIFICATION":
                    OpenNotification(context, intent.Extras);
                    break;
                default:
                    Log.Warn("NotificationFinalReceiver", "Unsupported intent action: {0}", intent.Action);
                    break;
            }
        }

        private void OpenNotification(Context context, Bundle extras)
        {
            // The extras are not used here. NewTask is needed because a receiver's context is not
            // an Activity, and starting an activity from it requires a new task.
            using (var mainActivityIntent = new Intent(context, typeof(Events.Android.SplashScreenActivity))
                .AddFlags(ActivityFlags.NewTask))
            {
                context.StartActivity(mainActivityIntent);
            }
        }

        private void ShowNotification(Context context, Bundle extras)
        {
            var presenter = new StatusbarNotificationsPresenter(context);

            // A missing "kind" extra yields 0, which is cast to whatever NotificationKind member
            // has that value.
            var kind = (NotificationKind)extras.GetInt("kind", 0);
            var notificationBundle = extras.GetBundle("notification");
            // A missing conference id yields 0.
            var conferenceId = extras.GetInt("conferenceId");

            // Setting the culture for strings
            var localeString = extras.GetString("locale", string.Empty);
            // The current culture is saved first so that the finally block restores it even if
            // rebuilding or presenting a notification throws.
            var currentCulture = Events.Strings.Culture;
            try
            {
                // "all" keeps the current culture. A missing locale yields the empty string, and
                // new CultureInfo("") is the invariant culture; a value such as "de-DE" switches
                // the strings to German.
                if (!"all".Equals(localeString))
                {
                    Events.Strings.Culture = new CultureInfo(localeString);
                }

                // Each case rebuilds the entity type that matches the sender's kind; a kind with
                // no case here shows nothing.
                switch (kind)
                {
                    case NotificationKind.Simple:
                        var notification = new Notification();
                        notification.SetupFromBundle(notificationBundle);
                        presenter.ShowNotification(notification, conferenceId, NotificationKind.Simple);
                        break;
                    case NotificationKind.Favorites:
                        var favoritesNotification = new FavoriteNotification();
                        favoritesNotification.SetupFromBundle(notificationBundle);
                        presenter.ShowFavorite(favoritesNotification, conferenceId);
                        break;
                    case NotificationKind.WhatsOn:
                        var whatsOnNotification = new WhatsOnNotification();
                        whatsOnNotification.SetupFromBundle(notificationBundle);
                        presenter.ShowWhatsOn(whatsOnNotification, conferenceId);
                        break;
                    case NotificationKind.Web:
                        var webNotification = new WebNotification();
                        webNotification.SetupFromBundle(notificationBundle);
                        presenter.ShowNotification(webNotification, conferenceId, NotificationKind.Web);
                        break;
                }
            }
            finally
            {
                Events.Strings.Culture = currentCulture;
            }
        }
    }

    /// <summary>
    /// Event payload for a received notification. The setters are private, so the notification,
    /// conference id and kind are fixed at construction.
    /// </summary>
    internal sealed class NotificationReceivedEventArgs<TNotification> : EventArgs
        where TNotification : Notification
    {
        public NotificationReceivedEventArgs(
            TNotification notification,
            int conferenceId,
            NotificationKind kind)
        {
            Notification = notification;
            ConferenceId = conferenceId;
            Kind = kind;
        }

        public TNotification Notification { get; private set; }

        public int ConferenceId { get; private set; }

        public NotificationKind Kind { get; private set; }
    }
}
