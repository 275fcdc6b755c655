namespace Events.Services.MobileServiceSync
{
    /// <summary>
    /// Local store behind the sync client.
    /// </summary>
    public interface IMobileServiceSyncDatabase
    {
        void EnsureInitialized();
        
        string DatabasePath { get; }
    }
}
