using Events.Data.DTO;
using System.Threading.Tasks;

namespace Events.Services
{
    /// <summary>
    /// Provides access to constant data about the conference which is showed in preview
    /// </summary>
    public interface IConferenceStartupBundleProvider
    {
        /// <summary>
        /// Prepares ConferenceStartupBundle data
        /// </summary>
        /// <returns>ConferenceStartupBundle object</returns>
        Task<ConferenceStartupBundle> GetAsync();
    }
}
