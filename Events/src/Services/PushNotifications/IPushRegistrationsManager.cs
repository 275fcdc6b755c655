using System.Globalization;
using Events.Plugins.PushNotifications;

namespace Events.Services.PushNotifications
{
    /// <summary>
    /// Provides an interface to send local push registrations on the device
    /// to the Azure Notification Hub
    /// </summary>
    public interface IPushRegistrationsManager
    {
        /// <summary>
        /// Set the device token before startup registrations.
        /// </summary>
        void SetDeviceToken(IPushDeviceToken token);

        /// <summary>
        /// Registers for push using tags in the given culture.
        /// </summary>
        void PerformStartupRegistrations(CultureInfo cultureInfo);
    }
}
