/*
 * Base for reachability monitors: subclasses supply the current status and the change event, and
 * ThrowIfNetworkIsUnreachable turns a NotReachable status into a NetworkReachabilityException.
 */
using System;

namespace Events.Net.Reachability
{
	public abstract class BaseNetworkReachability:INetworkReachability
	{
		public abstract event EventHandler<NetworkReachabilityStatusChangedEventArgs> ReachabilityChanged;

		public abstract NetworkStatus InternetConnectionStatus {
			get;
		}

		protected BaseNetworkReachability ()
		{
		}

		/// <summary>
		/// Any status other than NotReachable passes without throwing.
		/// </summary>
		public virtual void ThrowIfNetworkIsUnreachable()
		{
			if (InternetConnectionStatus == NetworkStatus.NotReachable) {
				throw new NetworkReachabilityException("Network is unreachable");
			}
		}

    }

	public sealed class NetworkReachabilityStatusChangedEventArgs: EventArgs 
	{
		public NetworkReachabilityStatusChangedEventArgs (NetworkStatus status)
		{
			Status = status;
		}

		public NetworkStatus Status {
			get;
			private set;
		} 
	}
}
