/*
 * Searches conferences by text asynchronously; the token defaults to none and lets a caller cancel
 * a search.
 */
using System.Threading;
using System.Threading.Tasks;
using Events.Data.DTO;

namespace Events.DAL.Accessors.Interface
{
    public interface IConferenceSearchDAO
    {
        Task<ConferencesSearchResult> Search(string searchString, CancellationToken cancellationToken = default(CancellationToken));
    }
}
