using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Events.Data.DTO;

namespace Events.DAL.Accessors.Interface
{
    /// <summary>
    /// The sections of the conference list screen.
    /// </summary>
    public interface IConferencesHomePageDAO
    {
        Task<List<ConferenceHomeSection>> FetchConferencesHomePageAsync(CancellationToken cancellationToken);
    }
}
