namespace Events.Services.iBeacons
{
    /// <summary>
    /// Represents state of the iBeacon authorization.
    /// </summary>
    public enum LocationAuthorizationStatus
    {
        /// <summary>
        /// Actual state was not received from system.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Application doesn't allowed to access location server. If standard notifications are used system will send
        /// notification when bluetooth device state is changed either to Powered on or Powered off.
        /// If iBeacon notifications are used nothing will be shown.
        /// </summary>
        Denied = 1,
        /// <summary>
        /// Application allowed to access location when it is active, for example foreground on iPhone.
        /// If the application is active then iBeacon device will show correct information in notification.
        /// If the application is inactive then system will send notification when bluetooth device state is changed 
        /// either to Powered on or Powered off. 
        /// </summary>
        AllowedInForeground = 2,
        /// <summary>
        /// Application always has access to location. iBeacon device will show correct notification in any case. 
        /// </summary>
        AllowedAlways = 3,
        /// <summary>
        /// The Android app's name for AllowedAlways (Android has no foreground-only grant).
        /// </summary>
        Authorized = AllowedAlways
    }
}
