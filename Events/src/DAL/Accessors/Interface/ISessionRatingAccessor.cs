/*
 * Asynchronously saves and reads one user's rating of a report, and reads the calculated rating of
 * a report.
 */
using System.Threading.Tasks;
using Events.Data.Domain.Entities;

namespace Events.DAL.Accessors.Interface
{
    /// <summary>
    /// Session ratings kept on the server.
    /// </summary>
    public interface ISessionRatingAccessor
    {
        Task SaveOrUpdateAsync(SessionRating rating);

        /// <summary>
        /// Takes the user id as a string but the report id as an int.
        /// </summary>
        Task<SessionRating> GetForCurrentUserByEventIdAsync(string userId, int reportId);

        Task<SessionCalculatedRating> GetCalculatedRating(int reportId);
    }
}
