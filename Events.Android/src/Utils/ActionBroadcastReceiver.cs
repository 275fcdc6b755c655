using System;
using Android.Content;

namespace Events.Android.Utils
{
    /// <summary>
    /// A receiver that runs the given action for every broadcast it gets.
    /// </summary>
    internal sealed class ActionBroadcastReceiver : BroadcastReceiver
    {
        private readonly Action<Context, Intent> _action;

        public ActionBroadcastReceiver(Action<Context, Intent> action)
        {
            _action = action;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            _action(context, intent);
        }
    }
}
