/*
 * Exception for an unreachable internet, thrown by
 * INetworkReachability.ThrowIfNetworkIsUnreachable.
 */
using System;

namespace Events.Net.Reachability
{
    public sealed class NetworkReachabilityException : Exception
    {
        public NetworkReachabilityException(string message)
            : base(message)
        {
        }
    }
}
