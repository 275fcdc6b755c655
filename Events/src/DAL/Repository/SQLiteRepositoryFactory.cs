/*
 * Creates SQLite repositories and units of work behind the repository factory interface.
 */
using System;

using Events.Domain.Entities;
using Events.IOC;

namespace Events.DAL.Repository
{
    [Implementation(Scope = Scope.Prototype)]
    public class SQLiteRepositoryFactory : IRepositoryFactory
    {
        public IDisposable NewRepository(IUnitOfWork session, Type type)
        {
            // Builds GenericSQLiteRepository<type> by reflection; a type that breaks the class,
            // IEntity or new() constraints makes MakeGenericType throw ArgumentException.
            return Activator.CreateInstance(typeof(GenericSQLiteRepository<>).MakeGenericType(type), session) as IDisposable;
        }

        public IRepository<T> NewRepository<T>(IUnitOfWork session) where T : class, IEntity, new()
        {
            return new GenericSQLiteRepository<T>(session);
        }

        /// <summary>
        /// By default the new unit of work creates a transaction.
        /// </summary>
        public IUnitOfWork NewUnitOfWork(bool createTransaction = true)
        {
            return new SQLiteUnitOfWork(createTransaction);
        }

        public IUnitOfWork NewUnitOfWork(EVContext context, bool runTransaction = true)
        {
            return new SQLiteUnitOfWork(context, runTransaction);
        }
    }
}
