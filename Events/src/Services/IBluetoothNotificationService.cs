namespace Events.Services
{
    /// <summary>
    /// Responsible for notification alert showing when a notification sent from server based on iBeacons
    /// </summary>
    public interface IBluetoothNotificationService
    {
        /// <summary>
        /// Starts showing alerts that the server sends based on iBeacons.
        /// </summary>
        void Start();
        void Stop();
    }
}
