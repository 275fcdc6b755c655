/*
 * Receives push broadcasts for messages, registrations and retries and passes them through the
 * base class to PushHandlerService. The receiver only accepts broadcasts from senders holding the
 * SEND permission.
 */
using Android.App;
using Android.Content;
using PushSharp.Client;

namespace Events.Android.Services.PushNotifications
{
    [IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new[] { "com.google.android.gcm.intent.RETRY" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
    public class PushHandlerBroadcastReceiver : PushHandlerBroadcastReceiverBase<PushHandlerService>
    {
        // `new` hides the base class's field of the same name, so these sender ids are the ones
        // seen through this type.
        public static new string[] SENDER_IDS = new string[] { "YOUR_GCM_SENDER_ID" };
    }
}
