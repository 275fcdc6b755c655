/*
 * Reads and writes entities of type T in SQLite through a unit of work's connection, keeping an
 * identity map in step with the database. Each write updates the map first and then runs the
 * matching SQLite insert or delete. Reads go to the map, which is given a loader for the whole
 * table. The connection is taken from the session on first use, and Dispose only drops that
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Events.Domain.Entities;
using MvvmCross.Platform;
using SQLite;

namespace Events.DAL.Repository
{
    /// <summary>
    /// Base sqlite repository performing CRUD operations, ineherit from it and impelement particular repository functionality
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public class GenericSQLiteRepository<T> : IRepository<T> where T : class, IEntity, new()
    {
        private SQLiteConnection _realConnection;

        private IIdentityMap identityMap;

        /// <summary>
        /// Takes the connection from the session lazily; after Dispose sets it to null, the next
        /// access reads Session.Connection again.
        /// </summary>
        private SQLiteConnection Connection
        {
            get
            {
                if (_realConnection == null)
                {
                    _realConnection = Session.Connection;
                }

                return _realConnection;
            }

            set
            {
                _realConnection = value;
            }
        }

        public GenericSQLiteRepository(IUnitOfWork session)
        {
            // The as cast yields null for a null session as well as for other types, so both throw
            // ArgumentException.
            var casted = session as SQLiteUnitOfWork;

            if (casted == null)
            {
                throw new ArgumentException("Session must be of SQLiteUnitOfWork type");
            }

            Session = casted;
            identityMap = Mvx.Resolve<IIdentityMap>();
        }

        private SQLiteUnitOfWork Session { get; set; }

        public void AddOrReplace(T w)
        {
            identityMap.Add(w);
            // The "OR REPLACE" clause makes a row with the same primary key be overwritten instead
            // of failing the insert.
            Connection.Insert(w, "OR REPLACE", typeof(T));
        }

        public void Add(T w)
        {
            identityMap.Add(w);
            Connection.Insert(w, typeof(T));
        }

        /// <summary>
        /// Each entity goes through Add on its own, one insert per entity with no batching.
        /// </summary>
        public void Add(IEnumerable<T> entities)
        {
            foreach (var entity in entities)
            {
                Add(entity);
            }
        }

        private IEnumerable<T> Table
        {
            get
            {
                // The loader reads every row of T into a list; the identity map decides when to
                // call it.
                return identityMap.GetTable<T>(() => Connection.Table<T>().ToList());
            }
        }

        /// <summary>
        /// Checks the identity map first, then scans the table; returns null when neither has the
        /// id.
        /// </summary>
        public T FindById(int id)
        {
            var item = identityMap.Find<T>((long)id);
            if (item == null)
            {
                item = Table.Where(e => e.Id == id).FirstOrDefault();
            }

            return item;
        }

        public void Delete(T entity)
        {
            identityMap.Delete(entity);
            Connection.Delete<T>(entity.Id);
        }

        public void Delete(IEnumerable<T> entities)
        {
            foreach (var entity in entities)
            {
                Delete(entity);
            }
        }

        public void Dispose()
        {
            Connection = null;
        }

        public IEnumerable<T> All
        {
            get { return Table; }
        }

        public List<T> AllList
        {
            get { return All.ToList(); }
        }

        /// <summary>
        /// Clears the map's entries for T, then deletes every row in T's mapped table.
        /// </summary>
        public void DeleteAll()
        {
            identityMap.Clear<T>();
            var tableName = Connection.GetMapping(typeof(T)).TableName;
            Connection.Execute(string.Format("DELETE FROM {0}", tableName));
        }
    }
}
