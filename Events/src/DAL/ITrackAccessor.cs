/*
 * Returns every track as a list of full track entities.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL
{
    public interface ITrackAccessor
    {
        List<TrackEntity> AllFull();
    }
}
