using System;
using System.Collections.Generic;

namespace Events.DAL.Repository
{
    /// <summary>
    /// Reads and writes the entities of one table within a unit of work.
    /// </summary>
    public interface IRepository<T> : IDisposable
    {
        IEnumerable<T> All { get; }

        List<T> AllList { get; }

        /// <summary>
        /// Null when no row has that id.
        /// </summary>
        T FindById(int id);

        void Add(T entity);

        void Add(IEnumerable<T> entities);

        void AddOrReplace(T entity);

        void Delete(T entity);

        void DeleteAll();
    }
}
