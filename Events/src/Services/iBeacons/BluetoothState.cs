namespace Events.Services.iBeacons
{
    /// <summary>
    /// Represents state of the Bluetooth device.
    /// </summary>
    public enum BluetoothState
    {
        /// <summary>
        /// Values are numbers; keep them stable.
        /// </summary>
        Unknown = 0,
        Unsupported = 1,
        PowerOn = 2,
        PowerOff = 3,
        On = PowerOn
    }
}
