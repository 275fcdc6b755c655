namespace Events.PlatformBridge
{
    /// <summary>
    /// Kinds of device accounts IAccountProvider looks for.
    /// </summary>
    public enum AccountType
    {
        Facebook,
        Twitter
    }
}
