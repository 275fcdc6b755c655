namespace Events.PlatformBridge
{
    /// <summary>
    /// The device's clock setting; HH12 and HH24 are the names the platform side uses.
    /// </summary>
    public enum HourFormat
    {
        H12 = 1,
        H24 = 2,

        HH12 = H12,
        HH24 = H24
    }
}
