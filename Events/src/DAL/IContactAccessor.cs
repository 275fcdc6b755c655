using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// Speakers and other contacts of a conference.
    /// </summary>
    public interface IContactAccessor
    {
        List<TContactEntity> AllSpeakers<TContactEntity>(int conferenceId) where TContactEntity : ContactShortEntity, new();

        TContactEntity Find<TContactEntity>(int conferenceId, int id) where TContactEntity : ContactShortEntity, new();
    }
}
