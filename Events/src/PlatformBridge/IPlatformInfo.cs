namespace Events.PlatformBridge
{
    /// <summary>
    /// Gives access to main platform information.
    /// At the moment this it is possible to determine 
    /// which platform it is android or ios application.
    /// </summary>
    public interface IPlatformInfo
    {
        /// <summary>
        /// Identifies active platform.
        /// </summary>
        /// <value>The platform.</value>
        PlatformType Platform { get; }
    }

    /// <summary>
    /// Android or ios platform.
    /// </summary>
    public enum PlatformType
    {
        /// <summary>
        /// Values are compared, so adding a platform means checking every switch on this enum.
        /// </summary>
        Android,
        iOS
    }
}
