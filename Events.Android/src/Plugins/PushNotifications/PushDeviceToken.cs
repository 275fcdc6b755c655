/*
 * Immutable Android device token that holds the registration id given at construction.
 */
using Events.Plugins.PushNotifications;

namespace Events.Android.Plugins.PushNotifications
{
    public class PushDeviceToken : IPushDeviceToken
    {
        public PushDeviceToken(string registrationId)
        {
            RegistrationId = registrationId;
        }

        public string RegistrationId { get; }
    }
}
