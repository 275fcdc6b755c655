/*
 * Gives typed update loaders and applies updates inside transactions, which are begun with no
 * argument or on a given IUnitOfWork session.
 */
using Events.DAL.Repository;

namespace Events.Services.Update
{
    public interface IUpdateManager
    {
        UpdateLoader<TUpdate> GetLoaderForUpdateType<TUpdate>(System.Uri baseUpdateUri) where TUpdate : class, IUpdate;
        void Apply(IUpdateTransaction transaction, IUpdate update);        
        IUpdateTransaction BeginTransaction();
        IUpdateTransaction BeginTransaction(IUnitOfWork session);
    }
}
