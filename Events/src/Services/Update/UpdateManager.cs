/*
 * Applies updates for the app. It creates update loaders per update type, opens transactions over
 * new units of work and runs each update's Apply on one shared UpdateExecuteContext, so session
 * writes from all updates pass through the same one-at-a-time queue. Its lazy singleton
 * registration means one executor serves the whole app.
 */
using System.Threading;
using Events.DAL.Repository;
using Events.IOC;
using Events.Logging;
using System;
using Events.Utils;


namespace Events.Services.Update
{
    [Implementation(Lazy=true, Scope=Scope.Singleton)]
    internal sealed class UpdateManager : IUpdateManager 
    {
        private readonly SynchronizationContext _updateExecutor;
        private readonly IRepositoryFactory _repositoryFactoy;
        private readonly ILogger _logger = LoggerFactory.Create<UpdateManager>();

        public UpdateManager(IRepositoryFactory repositoryFactory)
        {
            _repositoryFactoy = repositoryFactory;
            _updateExecutor = new UpdateExecuteContext();
          
        }
            
        #region IUpdateManager implementation
        public UpdateLoader<TUpdate> GetLoaderForUpdateType<TUpdate>(Uri baseUpdateUri) 
            where TUpdate : class, IUpdate
        {
            return UpdateLoaderFactory<TUpdate>.GetForType().CreateLoader(baseUpdateUri);
        }

        public void Apply(IUpdateTransaction transaction, IUpdate update)
        {
            // Both checks run in the caller before anything is queued; a transaction whose Session
            // is null is treated as disposed.
            if (transaction == null)
                throw new System.InvalidOperationException("Cannot apply update without transaction: start transaction before Apply()");
            if (transaction.Session == null)
                throw new ObjectDisposedException("Cannot apply update in disposed transaction!");

            // Apply returns as soon as the work is posted, before update.Apply has run; an update
            // reporting CanUpdate false is only logged.
            if (update.CanUpdate)
                _updateExecutor.Post(s => update.Apply (transaction.Session), null);
            else
                _logger.Info("Cannot apply update for " + update.GetType().Name);
        }

		public IUpdateTransaction BeginTransaction ()
		{
            
			IUnitOfWork work = _repositoryFactoy.NewUnitOfWork (true);
            
            
            return BeginTransaction(work);
		}

        public IUpdateTransaction BeginTransaction(IUnitOfWork session)
        {
            // The transaction receives the same executor that Apply posts to.
            return new UpdateTransaction(session, _updateExecutor);
        }

        #endregion
    }
}
