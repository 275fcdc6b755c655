using Events.Domain.Entities;

namespace Events.DAL.Repository
{
    public interface IRepositoryFactory
    {
        /// <summary>
        /// A session on the current conference's database; with createTransaction its changes are
        /// kept only by Save.
        /// </summary>
        IUnitOfWork NewUnitOfWork(bool createTransaction = true);

        IUnitOfWork NewUnitOfWork(EVContext context, bool runTransaction = true);

        IRepository<T> NewRepository<T>(IUnitOfWork session) where T : class, IEntity, new();
    }
}
