namespace Events.PlatformBridge
{
    /// <summary>
    /// Provides access to platform setting specific for events mobile application.
    /// </summary>
    public interface ISystemApplicationSettings
    {
        /// <summary>
        /// Platform switch that tells shared code whether to use HTTPS.
        /// </summary>
        bool HttpsEnabled { get; }
    }
}
