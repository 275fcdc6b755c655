// Stand-in for PushSharp.Client's PushHandlerBroadcastReceiverBase<TService>: the app's receiver of the push service's
// broadcasts, which hands each one to the app's push service TService.

using System;
using Android.Content;
using Android.Runtime;

namespace PushSharp.Client
{
    public abstract class PushHandlerBroadcastReceiverBase<TService> : BroadcastReceiver where TService : PushHandlerServiceBase
    {
        protected PushHandlerBroadcastReceiverBase()
        {
        }

        protected PushHandlerBroadcastReceiverBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnReceive(Context context, Intent intent)
        {
            var service = new Intent(context, typeof(TService));
            service.SetAction(intent.Action);
            if (intent.Extras != null)
                service.PutExtras(intent.Extras);
            context.StartService(service);
        }
    }
}
