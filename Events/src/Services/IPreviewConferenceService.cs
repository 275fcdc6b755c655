/*
 * Fetches a conference description entity for preview from a url.
 */
using Events.Domain.Entities;
using System.Threading.Tasks;

namespace Events.Services
{
    public interface IPreviewConferenceService
    {
        Task<ConferenceDescriptionEntity> GetConferenceAsync (string url);
    }
}
