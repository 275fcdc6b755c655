/*
 * The two internet states INetworkReachability reports; NotReachable is 0, so it is the default.
 */
namespace Events.Net.Reachability
{
    public enum NetworkStatus
    {
        NotReachable,
        Reachable,
    }
}
