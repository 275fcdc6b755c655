using System.Threading.Tasks;
using Events.Components;
using Events.Data.DTO;
using Events.Logging;

namespace Events.Services.Preload
{
    /// <summary>
    /// Obtains the startup bundle of the conference to open.
    /// </summary>
    public interface IStartupManager
    {
        Task<ConferenceStartupBundle> ResolveConferenceBundleAsync(IConferenceStartupBundleProvider provider, ILogger logger, IComponentManager componentManager);
    }
}
