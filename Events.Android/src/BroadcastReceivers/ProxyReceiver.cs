/*
 * Turns each received broadcast into a Message posted to a Handler, so the broadcast is processed
 * on that handler's thread; the message bundle carries the intent's extras under KeyExtras and its
 * action under KeyAction.
 */
using System;
using Android.Content;
using Android.OS;

namespace Events.Android.BroadcastReceivers
{
    internal sealed class ProxyReceiver : BroadcastReceiver
    {
        public const string KeyExtras = "extras";
        public const string KeyAction = "action";

        private readonly Handler _handler;
        private readonly bool _abortOnreceive;


        public ProxyReceiver(Handler handler, bool abortOnreceive)
        {
            _handler = handler;
            _abortOnreceive = abortOnreceive;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // The abort runs before the message is built, and the message is forwarded either way.
            if (_abortOnreceive)
                InvokeAbortBroadcast();

            var msg = new Message();
            msg.Data = new Bundle();
            msg.Data.PutBundle(KeyExtras, intent.Extras);
            msg.Data.PutString(KeyAction, intent.Action);

            _handler.SendMessage(msg);
        }
    }
}
