/*
 * Wraps one unit of work so that saving and disposing it run on a given SynchronizationContext
 * through Send, which blocks the caller until each call finishes.
 */
using System;
using Events.DAL.Repository;
using System.Threading;

namespace Events.Services.Update
{
    internal sealed class UpdateTransaction : IUpdateTransaction
    {
        private IUnitOfWork _session;
        private readonly SynchronizationContext _syncronizationContext;

        public UpdateTransaction(IUnitOfWork session, SynchronizationContext syncronizationContext)
        {
            _session = session;
            _syncronizationContext = syncronizationContext;
        }

        public IUnitOfWork Session
        {
            get { return _session; }
        }

        void IDisposable.Dispose()
        {
            // A second Dispose throws ObjectDisposedException, because the first Dispose cleared
            // the session.
            if (_session == null)
            {
                throw new ObjectDisposedException("UpdateTransaction");
            }
            _syncronizationContext.Send(s => { _session.Dispose(); }, null);
            _session = null;
        }

        void IUpdateTransaction.Commit()
        {
            // Commit saves but does not dispose; disposing is left to Dispose.
            _syncronizationContext.Send(s => { _session.Save(); }, null);
        }
    }
}
