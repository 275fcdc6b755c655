/*
 * Provides a device identifier that is created once as a new GUID, stored in preferences and
 * afterwards read back from there, so it survives restarts while the preference remains.
 */
using System;
using Events.PlatformBridge;

namespace Events
{
    public class DeviceIdService : IDeviceIdService
    {
        public DeviceIdService (IPreferences preferences)
        {
            _preferences = preferences;
            _lock = new object ();
        }

        public string DeviceId
        {
            get
            {
                // After the first successful read, the volatile field is returned without taking
                // the lock.
                if (_deviceId == null)
                {
                    lock(_lock)
                    {
                        _deviceId = (string) _preferences.GetPreference ("AuthService#deviceId");
                    
                        if (_deviceId == null)
                        {
                            _deviceId = Guid.NewGuid ().ToString ();
                            _preferences.PutPreference ("AuthService#deviceId", _deviceId);
                        }
                    }
                }

                return _deviceId;
            }
        }


        private readonly IPreferences _preferences;
        private readonly object _lock;
        private volatile string _deviceId;
    }
}
