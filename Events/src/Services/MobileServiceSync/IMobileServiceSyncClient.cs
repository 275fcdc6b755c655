namespace Events.Services.MobileServiceSync
{
    /// <summary>
    /// Sync client for Azure Mobile Apps.
    /// </summary>
    public interface IMobileServiceSyncClient
    {
        /// <summary>
        /// Call before using Database.
        /// </summary>
        void EnsureInitialized();
        IMobileServiceSyncDatabase Database { get; }
    }
}
