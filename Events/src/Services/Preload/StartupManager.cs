/*
 * Gets the conference startup bundle from the provider the caller chooses and logs what came back;
 * the singleton holds no state between calls.
 */
using System.Threading.Tasks;
using Events.Components;
using Events.Data.DTO;
using Events.IOC;
using Events.Logging;

namespace Events.Services.Preload
{
    [Implementation(Lazy = true, Scope = Scope.Singleton)]
    internal sealed class StartupManager : IStartupManager
    {
        public StartupManager()
        {
        }

        /// <summary>
        /// Asks the provider for the bundle; its failures reach the caller.
        /// </summary>
        public async Task<ConferenceStartupBundle> ResolveConferenceBundleAsync(IConferenceStartupBundleProvider provider, ILogger logger, IComponentManager componentManager)
        {
            // ConfigureAwait(false) lets the logging and return run off the caller's context.
            var bundle = await provider.GetAsync().ConfigureAwait(false);
            // The null-conditional reads let a null bundle be logged and returned rather than
            // throw here.
            logger.Debug("Startup bundle from {0}: conference {1}, preview {2}, server {3}",
                provider.GetType().Name, bundle?.ConferenceId, bundle?.IsPreview, bundle?.Server);
            return bundle;
        }
    }
}
