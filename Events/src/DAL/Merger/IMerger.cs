using System.Collections.Generic;
using Events.DAL.Repository;

namespace Events.DAL.Merger
{
    /// <summary>
    /// Writes downloaded rows of one entity type into the database within a unit of work.
    /// </summary>
    public interface IMerger<T, TKey>
    {
        void Merge(IUnitOfWork session, IEnumerable<T> data);
    }

    /// <summary>
    /// A merger of entities keyed by their id.
    /// </summary>
    public interface IMerger<T> : IMerger<T, long>
    {
    }
}
