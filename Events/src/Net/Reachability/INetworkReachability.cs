using System;

namespace Events.Net.Reachability
{
    /// <summary>
    /// Internet reachability of the device; the platform registers the implementation.
    /// </summary>
    public interface INetworkReachability
    {
        event EventHandler<NetworkReachabilityStatusChangedEventArgs> ReachabilityChanged;

        NetworkStatus InternetConnectionStatus { get; }

        /// <summary>
        /// Throws NetworkReachabilityException when the internet is not reachable.
        /// </summary>
        void ThrowIfNetworkIsUnreachable();
    }
}
