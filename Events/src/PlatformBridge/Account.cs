namespace Events.PlatformBridge
{
    /// <summary>
    /// A device account as returned by IAccountProvider.FetchAsync.
    /// </summary>
    public sealed class Account
    {
    }
}
