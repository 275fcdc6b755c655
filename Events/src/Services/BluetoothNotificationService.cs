/*
 * Watches the beacon tracker's Bluetooth state and location authorization, and schedules an alert
 * when Bluetooth is off or location access is denied. Each tracker event is compared with the last
 * value cached here; only a real change updates the cache, may show a dialog and sends a
 * beacon-tracker state user event. Start subscribes, takes the first reading and always sends one
 * state event. Stop only unsubscribes and leaves the cached values as they are.
 */
using System;
using Events.Domain.Entities;
using Events.Services.Alert;
using Events.Services.iBeacons;
using Events.Services.MobileServiceSync;
using MvvmCross.Platform;
namespace Events.Services
{
    internal sealed class BluetoothNotificationService : IBluetoothNotificationService
    {
        private readonly IBeaconsTrackerService _trackerService;
        private readonly IConferenceManager _conferenceManager;

        /// <summary>
        /// Last seen values; they start at the enum defaults, so a first reading equal to the
        /// default counts as no change.
        /// </summary>
        private LocationAuthorizationStatus _authorizationStatus;
        private BluetoothState _bluetoothState;

        public BluetoothNotificationService(IBeaconsTrackerService trackerService, IConferenceManager conferenceManager)
        {
            _trackerService = trackerService;
            _conferenceManager = conferenceManager;
        }

        /// <summary>
        /// Returns true only when the status differs from the cached one, and updates the cache
        /// before deciding whether to show the dialog.
        /// </summary>
        private bool CheckAndUpdateAuthorizationStatus()
        {
            if (this._trackerService.LocationAuthorizationStatus == this._authorizationStatus)
                return false;
            this._authorizationStatus = this._trackerService.LocationAuthorizationStatus;

            // The denied-permission dialog is skipped on devices whose Bluetooth state is
            // Unsupported.
            if (_trackerService.BluetoothState != BluetoothState.Unsupported && this._trackerService.LocationAuthorizationStatus == LocationAuthorizationStatus.Denied)
            {
                var dialog = new DialogAlert.Builder(Strings.LocationServicesPermissionsRequest_Title, Strings.LocationServicesPermissionsRequest_Text);
                dialog.WithPositive(Strings.Common_OK);
                AlertService.Instance.Schedule(dialog.Build());
            }

            return true;
        }

        private bool CheckAndUpdateBluetoothStatus()
        {
            if (this._trackerService.BluetoothState == this._bluetoothState)
                return false;
            this._bluetoothState = this._trackerService.BluetoothState;

            // Only PowerOff raises a dialog; any other new state is just cached and reported.
            if (this._trackerService.BluetoothState == BluetoothState.PowerOff)
            {
                var dialog = new DialogAlert.Builder(Strings.LocationServicesBluetoothIsOff_Title, Strings.LocationServicesBluetoothIsOff_Text);
                dialog.WithPositive(Strings.Common_OK);
                AlertService.Instance.Schedule(dialog.Build());
            }

            return true;
        }

        /// <summary>
        /// Builds the event from the cached fields, so it must run after the Check methods have
        /// updated them.
        /// </summary>
        private void TrackBeaconsServiceState()
        {
            var userEventsSync = Mvx.Resolve<IUserEventsSyncService>();
            var deviceId = Mvx.Resolve<IDeviceIdService>();
            var userEvent = new UserEventsBuilder(deviceId.DeviceId, _conferenceManager.CurrentConference).BuildBeaconTrackerStateEvent(_bluetoothState, _authorizationStatus);
            userEventsSync.SendUserEventAsync(userEvent);
        }

        private void OnBluetoothStateUpdated(object sender, EventArgs args)
        {
            if (CheckAndUpdateBluetoothStatus())
                this.TrackBeaconsServiceState();
        }

        private void OnAuthorizationStatusUpdated(object sender, EventArgs args)
        {
            if (CheckAndUpdateAuthorizationStatus())
                this.TrackBeaconsServiceState();
        }

        /// <summary>
        /// Handlers are attached before the first readings, so a change that comes in afterwards is
        /// still caught by an event.
        /// </summary>
        public void Start()
        {
            _trackerService.UpdatedBluetoothState += this.OnBluetoothStateUpdated;
            _trackerService.UpdatedAuthorizationStatus += this.OnAuthorizationStatusUpdated;

            // The return values are ignored here because the state event below is sent regardless.
            this.CheckAndUpdateBluetoothStatus();
            this.CheckAndUpdateAuthorizationStatus();
            this.TrackBeaconsServiceState();
        }

        public void Stop()
        {
            _trackerService.UpdatedBluetoothState -= this.OnBluetoothStateUpdated;
            _trackerService.UpdatedAuthorizationStatus -= this.OnAuthorizationStatusUpdated;
        }
    }
}
