/*
 * Registers one device token for push, together with a sequence of tags.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Events.Plugins.PushNotifications
{
    public interface IPushClient
    {
        Task RegisterForPushAsync(IPushDeviceToken deviceToken, IEnumerable<PushTag> tags);
    }
}
