using System;
using Events.DAL.Repository;

namespace Events.Services.Update
{
    /// <summary>
    /// Dispose closes the session, so commit before disposing.
    /// </summary>
    public interface IUpdateTransaction: IDisposable
    {
        IUnitOfWork Session { get; }

        /// <summary>
        /// Broadcasts messages and saves transaction data to the database.
        /// 
        /// Doesn't close session as we can commit multiple times.
        /// Dispose automatically close the session.
        /// </summary>
        void Commit();
    }
}
