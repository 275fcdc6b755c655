/*
 * Registers a device for push notifications at a notification hub by replacing the device's
 * registrations with one tagged registration. The constructor builds the hub client once and keeps
 * null if that throws. RegisterForPushAsync turns the platform token into its registration id,
 * deletes the registrations the hub returns for that id, and creates a new one carrying the tag
 * names. When construction failed, every registration call throws InvalidOperationException.
 */
using ByteSmith.WindowsAzure.Messaging;
using Events.Plugins.PushNotifications;

namespace Events.Android.Plugins.PushNotifications
{
    public partial class PushClient : IPushClient
    {
        /// <summary>
        /// Null when construction failed; the hub constructor's exception is swallowed.
        /// </summary>
        private readonly ByteSmith.WindowsAzure.Messaging.NotificationHub _notificationHub;

        public PushClient(string notificationHub, string connectionString)
        {
            try
            {
                _notificationHub = new ByteSmith.WindowsAzure.Messaging.NotificationHub(notificationHub, connectionString);
            }
            catch (System.Exception)
            {
                _notificationHub = null;
            }
        }

        /// <summary>
        /// Replaces the device's registrations at the hub by one that carries the given tags.
        /// </summary>
        public async System.Threading.Tasks.Task RegisterForPushAsync(IPushDeviceToken deviceToken, System.Collections.Generic.IEnumerable<PushTag> tags)
        {
            // The token is checked before the hub, so a bad token throws an argument exception
            // even when the hub is missing.
            var pnsHandle = GetPnsDeviceToken(deviceToken);
            if (_notificationHub == null)
            {
                throw new System.InvalidOperationException("The notification hub could not be created");
            }

            // Old registrations are deleted one at a time before the new one is created; if an
            // await fails, the method stops and the deletes already done stay done.
            var registrations = await _notificationHub.GetRegistrationsByChannelAsync(pnsHandle, 100).ConfigureAwait(false);
            foreach (var registration in registrations)
            {
                await _notificationHub.DeleteRegistrationAsync(registration).ConfigureAwait(false);
            }

            // Only each tag's Name is sent. An empty tag sequence creates a registration with no
            // tags, while a null sequence throws here, after the deletions.
            await _notificationHub.CreateRegistrationAsync(pnsHandle, System.Linq.Enumerable.Select(tags, t => t.Name)).ConfigureAwait(false);
        }

        /// <summary>
        /// Only tokens created by this platform's PushDeviceToken are accepted; any other
        /// IPushDeviceToken throws ArgumentException.
        /// </summary>
        private string GetPnsDeviceToken(IPushDeviceToken deviceToken)
        {
            if (deviceToken == null)
            {
                throw new System.ArgumentNullException(nameof(deviceToken));
            }

            var pushDeviceToken = deviceToken as PushDeviceToken;
            if (pushDeviceToken == null)
            {
                throw new System.ArgumentException($"{nameof(deviceToken)} is not {nameof(PushDeviceToken)}");
            }

            return pushDeviceToken.RegistrationId;
        }
    }
}
