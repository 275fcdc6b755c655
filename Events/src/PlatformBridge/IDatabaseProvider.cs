namespace Events.PlatformBridge
{
    /// <summary>
    /// Provides references to sqlite databases 
    /// </summary>
    public interface IDatabaseProvider
    {
        /// <summary>
        /// Path of the database shared by the client across conferences.
        /// </summary>
        string GetClientDatabasePath();
        /// <summary>
        /// Each conference context gets its own content database path.
        /// </summary>
        string GetContentDatabasePath(EVContext context);
    }
}
