/*
 * Reports internet reachability by asking the Android connectivity service for the active network
 * each time the status is read. ReachabilityChanged is raised only when a fresh reading differs
 * from the last status recorded.
 */
using System;
using Android.Content;
using Android.Net;
using Events.Net.Reachability;
using MvvmCross.Platform.Droid;

namespace Events.Android.PlatformBridge
{
	/// <summary>
	/// Network reachability from the connectivity service; NetworkChangeReceiver calls
	/// NotifyStatusChanged on every connectivity broadcast and a change is reported once.
	/// </summary>
	internal sealed class DroidReachability : BaseNetworkReachability
	{
		private readonly Context _context;
		private NetworkStatus _lastStatus;

		public DroidReachability(IMvxAndroidGlobals androidGlobals)
		{
			_context = androidGlobals.ApplicationContext;
			// Seeding the last status at construction means a notify that finds the same network
			// state as at startup raises nothing.
			_lastStatus = InternetConnectionStatus;
		}

		public override event EventHandler<NetworkReachabilityStatusChangedEventArgs> ReachabilityChanged;

		public override NetworkStatus InternetConnectionStatus
		{
			get
			{
				var connectivity = (ConnectivityManager)_context.GetSystemService(Context.ConnectivityService);
				var network = connectivity?.ActiveNetworkInfo;
				// A missing connectivity service or no active network both count as not reachable.
				return network != null && network.IsConnected ? NetworkStatus.Reachable : NetworkStatus.NotReachable;
			}
		}

		public void NotifyStatusChanged()
		{
			var status = InternetConnectionStatus;
			if (status == _lastStatus)
				return;

			_lastStatus = status;
			ReachabilityChanged?.Invoke(this, new NetworkReachabilityStatusChangedEventArgs(status));
		}
	}
}
