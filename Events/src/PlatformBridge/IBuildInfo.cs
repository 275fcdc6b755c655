namespace Events.PlatformBridge
{
    /// <summary>
    /// Provides access to central build/version data from platform.
    /// </summary>
    public interface IBuildInfo
    {
        /// <summary>
        /// Build number of application. 
        /// </summary>
        int BuildVersion
        {
            // Build number as an integer, so two builds compare numerically rather than as text.
            get;
        }

        /// <summary>
        /// Application Id declared on platform level
        /// </summary>
        string AppId
        {
            // Identifier set at platform level, not in shared code.
            get;
        }   
    }
}
