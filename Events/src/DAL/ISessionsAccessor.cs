/*
 * Lists sessions as short entities, filtered or sorted, while Find returns a full event entity.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// The sessions of the current conference.
    /// </summary>
    public interface ISessionsAccessor
    {
        List<EventShortEntity> All();

        List<EventShortEntity> AllForSpeakerId(int speakerId);

        List<EventShortEntity> AllSortedByLocalStartTime();

        /// <summary>
        /// Returns only a count of the sessions in one track, not the sessions themselves.
        /// </summary>
        int EventsCountForTrackId(int trackId);

        EventEntity Find(int id);
    }
}
