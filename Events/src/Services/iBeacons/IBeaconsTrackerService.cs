using System;
using Events.Conference;

namespace Events.Services.iBeacons
{
    /// <summary>
    /// Service which tracks iBeacons. Tracking of iBeacons means monitoring and periodic ranging.
    /// Service sends notification when state of iBeacon wifi is changed.
    /// </summary>
    public interface IBeaconsTrackerService
    {
        /// <summary>
        /// Bluetooth and location permission state each come with a change event, so read the
        /// property after the event is raised. Start tracks beacons for one conference; Stop ends
        /// it.
        /// </summary>
        event EventHandler UpdatedBluetoothState;

        BluetoothState BluetoothState { get; }

        event EventHandler UpdatedAuthorizationStatus;

        LocationAuthorizationStatus LocationAuthorizationStatus { get; }

        /// <summary>
        /// Asks the platform for permission to use location.
        /// </summary>
        void RequestLocationPermission();

        /// <summary>
        /// Indicates is tracking started or not for konferences. To get more information about tracking state
        /// subscribe to UpdatedBluetoothState and UpdatedAuthorizationStatus events.
        /// </summary>
        bool IsStarted { get; }

        /// <summary>
        /// Tracks beacons for one conference with the given settings.
        /// </summary>
        void Start(IConference conference, BeaconsTrackerSettings settings);
        void Stop();
        /// <summary>
        /// Changes settings without restarting tracking.
        /// </summary>
        void UpdateSettings(BeaconsTrackerSettings settings);
    }
}
