/*
 * Finds the locations linked to one event entity, or lists all locations in use.
 */
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL
{
    public interface ILocationAccessor
    {
        List<LocationEntity> FindAllWithSession(BaseEventEntity entity);

        IList<LocationEntity> GetAllUsedLocations();
    }
}
