/*
 * Asynchronous reads and writes of meeting entities, most of them scoped by conference id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// Networking meetings of the user, per conference.
    /// </summary>
    public interface IMeetingAccessor
    {
        Task<List<MeetingEntity>> GetMeetingsAsync(int conferenceId);

        /// <summary>
        /// Finds the meeting with the given speaker within one conference.
        /// </summary>
        Task<MeetingEntity> FindWithSpeakerId(int conferenceId, int speakerId);

        /// <summary>
        /// Looks up a meeting by its id alone, with no conference given.
        /// </summary>
        Task<MeetingEntity> GetById(int id);

        Task CreateOrUpdateAsync(MeetingEntity entity);

        Task DeleteAsync(MeetingEntity entity);

        /// <summary>
        /// Removes the meetings of one conference.
        /// </summary>
        Task ClearAsync(int conferenceId);
    }
}
