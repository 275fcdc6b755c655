/*
 * Looks up a single location map entity by its integer id.
 */
using Events.Domain.Entities;

namespace Events.DAL
{
    public interface ILocationMapAccessor
    {
        LocationMapEntity FindMap(int id);
    }
}
