using Events.IOC;

namespace Events.PlatformBridge
{
    /// <summary>
    /// The Android app reaches its servers over https.
    /// </summary>
    [Implementation(Scope = Scope.Default)]
    sealed class SystemApplicationSettings : ISystemApplicationSettings
    {
        bool ISystemApplicationSettings.HttpsEnabled
        {
            get { return true; }
        }
    }
}
