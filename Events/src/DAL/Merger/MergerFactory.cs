/*
 * Replaces the whole contents of an entity table within a given unit of work, and MergerFactory
 * hands out one GenericMerger per entity type.
 */
using System.Collections.Generic;
using Events.DAL.Repository;
using Events.Domain.Entities;
using MvvmCross.Platform;

namespace Events.DAL.Merger
{
    class GenericMerger<T> : IMerger<T> where T : class, IEntity, new()
    {

        public GenericMerger()
        {
        }

        #region IMerger implementation
        public void Merge(IUnitOfWork session, IEnumerable<T> data)
        {
            using (var entityRepo = Mvx.Resolve<IRepositoryFactory>().NewRepository<T>(session))
            {
                // Rows are deleted before any are added, so null data leaves the table empty
                // rather than unchanged.
                entityRepo.DeleteAll();
                if (data != null)
                    entityRepo.Add(data);
            }
        }
        #endregion

    }

    sealed class MergerFactory : IMergerFactory
    {
        public IMerger<T> NewMerger<T>() where T : Domain.Entities.Entity, new()
        {
            return new GenericMerger<T>();
        }
    }
}
