/*
 * Raises test notifications from a broadcast intent. A "url" extra opens a web notification titled
 * DEBUG. Without it, an integer "val" extra chooses between showing and opening a simple TEST
 * notification. Every path builds a fresh notification entity and passes it, with its kind and -1,
 * to ShowNotificationService, which does the actual presenting.
 */
namespace Events.Android.BroadcastReceivers
{
    using global::Android.Content;
    using Events.Android.Services.Notifications;
    using Events.Android.Services.Notifications.Entities;

    internal sealed class DebugReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // The url extra takes precedence: when it is present, "val" is never read, so an
            // intent carrying both only opens the web notification.
            var url = intent.GetStringExtra("url");
            if (url != null)
            {
                // The web entity carries only Url and Title; it goes out with NotificationKind.Web
                // so that the service treats it as a web notification.
                ShowNotificationService.OpenNotification(context, new WebNotification
                                                                      {
                                                                          Url = url,
                                                                          Title = "DEBUG",
                                                                      },
                                                         NotificationKind.Web,
                                                         -1);
            }
            else
            {
                // A missing "val" extra yields the default -1, which matches no case, so an intent
                // with neither extra does nothing.
                var val = intent.GetIntExtra("val",
                                             -1);
                switch (val)
                {
                    case 1:
                        // For val 1 the TEST notification goes through ShowNotification, while val
                        // 2 sends the identical payload through OpenNotification, so the two
                        // service paths can be triggered and compared with the same data.
                        ShowNotificationService.ShowNotification(context,
                                                                 new Notification
                                                                     {
                                                                         Id =
                                                                             -1,
                                                                         Message = "TEST",
                                                                         Title =
                                                                             "DEBUG",
                                                                     },
                                                                 NotificationKind
                                                                     .Simple,
                                                                 -1);
                        break;
                    // For example, an intent with no url and val 2 ends here, opening a Simple
                    // notification with Id -1, Title "DEBUG" and Message "TEST".
                    case 2:
                        ShowNotificationService.OpenNotification(context,
                                                                 new Notification
                                                                     {
                                                                         Id =
                                                                             -1,
                                                                         Message = "TEST",
                                                                         Title =
                                                                             "DEBUG",
                                                                     },
                                                                 NotificationKind
                                                                     .Simple,
                                                                 -1);
                        break;
                }
            }
        }
    }
}
