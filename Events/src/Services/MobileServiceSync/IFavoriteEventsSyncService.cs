/*
 * Adds, removes and finds favorite events by conference and event id, and updates the favorites'
 * user for a conference and pin code.
 */
using System.Threading.Tasks;
using Events.Domain.Entities;

namespace Events.Services.MobileServiceSync
{
    public interface IFavoriteEventsSyncService
    {
        Task FavoriteEventAsync (EventFavorite value);
        Task UnfavoriteEventAsync (EventFavorite value);
        Task<EventFavorite> FindFavoriteAsync (int conferenceId, int eventId);
        Task UpdateFavoritesUser(int conferenceId, string pinCode);
    }
}
