namespace Events.Plugins.PushNotifications
{
    /// <summary>
    /// The device handle of the platform's push service; only the platform push client reads its
    /// content.
    /// </summary>
    public interface IPushDeviceToken
    {
    }
}
