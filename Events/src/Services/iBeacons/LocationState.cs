namespace Events.Services.iBeacons
{
    /// <summary>
    /// Represents state of device location service.
    /// </summary>
    public enum LocationState
    {
        /// <summary>
        /// Whether device location is present and enabled.
        /// </summary>
        Unsupported = 0,
        Enabled = 1,
        Disabled = 2
    }
}
