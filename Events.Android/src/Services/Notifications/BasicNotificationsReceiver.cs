/*
 * Listens for two notification broadcast actions, with a caller-chosen intent-filter priority.
 * Broadcasts are routed through a ProxyReceiver to a Handler on the main looper, with this object
 * as its callback. HandleMessage unpacks the "extras" bundle and builds a Notification of the
 * matching kind. It then raises NotificationReceived on the main thread. Disposing the value from
 * StartReceive ends the registration.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Events.Android.BroadcastReceivers;
using Events.Android.Services.Notifications.Entities;
using Events.Android.Misc.BroadcastReceivers;

namespace Events.Android.Services.Notifications
{
    internal sealed class BasicNotificationsReceiver : Java.Lang.Object, Handler.ICallback
    {
        private readonly Context _context;
        private readonly int _priority;

        public BasicNotificationsReceiver(Context context, int priority)
        {
            _context = context;
            _priority = priority;
        }

        public event EventHandler<NotificationReceivedEventArgs<Notification>> NotificationReceived;

        public IDisposable StartReceive()
        {
            // Using the main looper means HandleMessage, and so every NotificationReceived
            // subscriber, runs on the UI thread.
            var callbackHandler = new Handler(Looper.MainLooper, this);
            var proxy = new ProxyReceiver(callbackHandler, abortOnreceive: true);

            // The filter is passed as a factory, not as a built object. Its priority orders this
            // receiver against others for ordered broadcasts; a higher value is offered the
            // broadcast first.
            return proxy.Register(_context, () => NewNotificationFilter(new[]
            { 
                "com.quasalia.events.OPEN_NOTIFICATION", 
                "com.quasalia.events.SHOW_NOTIFICATION" 
            }, _priority));
        }

        private IntentFilter NewNotificationFilter(string[] actions, int priority)
        {
            var filter = new IntentFilter();
            filter.Priority = priority;

            foreach (var action in actions)
                filter.AddAction(action);

            return filter;
        }

        /// <summary>
        /// Web kinds get a WebNotification so the URL can be read from the bundle. Every other kind
        /// gets a plain Notification.
        /// </summary>
        private Notification CreateNotification(NotificationKind kind)
        {
            switch (kind)
            {
                case NotificationKind.Web:
                    return new WebNotification();

                default:
                    return new Notification();
            }
        }

        public bool HandleMessage(Message msg)
        {
            using (var extras = msg.Data.GetBundle("extras"))
            using (var payload = extras.GetBundle("notification"))
            {
                // A missing conferenceId becomes -1, and a missing kind is treated as Simple.
                int conferenceId = extras.GetInt("conferenceId", -1);
                NotificationKind kind = (NotificationKind)extras.GetInt("kind", (int)NotificationKind.Simple);

                var notification = CreateNotification(kind);
                notification.SetupFromBundle(payload);

                // With no subscribers the notification is dropped, but the message still counts as
                // handled.
                if (NotificationReceived != null)
                {
                    NotificationReceived(this, new NotificationReceivedEventArgs<Notification>(notification, conferenceId, kind));
                }
            }

            // Returning true tells the Handler that this callback consumed the message.
            return true;
        }
    }
}
