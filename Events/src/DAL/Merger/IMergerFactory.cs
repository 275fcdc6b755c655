/*
 * Creates a new id-keyed merger for an entity type that has a parameterless constructor.
 */
namespace Events.DAL.Merger
{
    public interface IMergerFactory
    {
        IMerger<T> NewMerger<T>() where T : Domain.Entities.Entity, new();
    }
}
