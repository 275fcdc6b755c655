/*
 * Implements the beacon tracker interface with fixed values: Bluetooth is reported as on and
 * location as authorized. Start and Stop only flip IsStarted and raise both update events so
 * listeners re-read those values.
 */
using System;
using Events.Conference;
using Events.Services.iBeacons;

namespace Events.Android.Services.iBeacons
{
	public class AndroidBeaconsTrackerService: IBeaconsTrackerService
	{
		bool _isStarted;

		public AndroidBeaconsTrackerService()
		{
			
		}

		public event EventHandler UpdatedBluetoothState;
		public BluetoothState BluetoothState
		{
			get
			{
				return BluetoothState.On;
			}
		}

		public event EventHandler UpdatedAuthorizationStatus;
		public LocationAuthorizationStatus LocationAuthorizationStatus
		{
			get
			{
				return LocationAuthorizationStatus.Authorized;
			}
		}

		public void RequestLocationPermission()
		{
			
		}

		public bool IsStarted
		{
			get
			{
				return _isStarted;
			}
		}

		/// <summary>
		/// The conference and settings arguments are not used.
		/// </summary>
		public void Start(IConference conference, BeaconsTrackerSettings settings)
		{
			_isStarted = true;

			UpdatedBluetoothState?.Invoke(this, EventArgs.Empty);
			UpdatedAuthorizationStatus?.Invoke(this, EventArgs.Empty);
		}

		public void Stop()
		{
			_isStarted = false;

			UpdatedBluetoothState?.Invoke(this, EventArgs.Empty);
			UpdatedAuthorizationStatus?.Invoke(this, EventArgs.Empty);
		}

		public void UpdateSettings(BeaconsTrackerSettings settings)
		{
		}
	}
}
