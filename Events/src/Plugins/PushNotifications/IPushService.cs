/*
 * Keeps a list of push tags and takes a device token; RegisterLocal and UnregisterLocal accept one
 * tag or a sequence, and SynchronizeIfNeededAsync is the only member that returns a task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Events.Plugins.PushNotifications
{

    public interface IPushService
    {
        IReadOnlyList<PushTag> RegisteredTags { get; }

        void SetDeviceToken(IPushDeviceToken token);

        void RegisterLocal(PushTag tag);
        void RegisterLocal(IEnumerable<PushTag> tags);
        void UnregisterLocal(PushTag tag);
        void UnregisterLocal(IEnumerable<PushTag> tags);

        Task SynchronizeIfNeededAsync();
    }
}
