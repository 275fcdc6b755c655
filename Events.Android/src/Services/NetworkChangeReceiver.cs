#if !DNS
using Android.App;
using Android.Content;
using Events.Android.PlatformBridge;
using Events.Net.Reachability;
using MvvmCross.Platform.Core;

namespace Events.Android.Services
{
    [BroadcastReceiver]
    [IntentFilter(new[] { global::Android.Net.ConnectivityManager.ConnectivityAction })]
    internal sealed class NetworkChangeReceiver : BroadcastReceiver
    {
        public NetworkChangeReceiver()
            : base()
        {
        }

        public override void OnReceive(Context context, Intent intent)
        {
            var reachability = Reachability as DroidReachability;
            if (reachability == null)
                return;

            reachability.NotifyStatusChanged();
        }

        private static INetworkReachability Reachability
        {
            get
            {
                return MvxSingleton<MvvmCross.Platform.IoC.IMvxIoCProvider>.Instance?.Resolve<INetworkReachability>();
            }
        }
    }
}
#endif
