/*
 * Caches loaded entities in memory, grouped by type, so repeated lookups can skip the database.
 * Add, AddTable and the loader given to GetTable fill the cache, while Find and GetTable read it.
 * Delete, Clear and ClearAll remove entries, and an UpdateApplied notification discards the whole
 * cache. Every member takes one shared lock around the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.Domain.Entities;
using Events.IOC;
using Events.Utils;
using MvvmCross.Platform;

namespace Events.DAL
{
    [Implementation(Scope = Scope.Singleton, Lazy = false)]
    //Optimize requests, don't make request if that is already loaded
    public class IdentityMap : IIdentityMap
    {
        /// <summary>
        /// Add and Delete key lists by the entity's runtime type, but Find, GetTable and Clear key
        /// by the generic argument. The two only meet when those types are equal.
        /// </summary>
        private Dictionary<Type, List<IEntity>> map;
        private object _lock = new object();

        public IdentityMap()
        {
            map = new Dictionary<Type, List<IEntity>>();
			// The handler swaps in a new dictionary under the lock, which drops every cached table
			// after an update.
			Mvx.Resolve<NotificationCenter>().AddObserverForNotification(StandartNotificationsList.UpdateApplied, (a, b) => {
				lock (_lock) {
					map = new Dictionary<Type, List<IEntity>>();
				}
			}, null, null);
        }

        public I Find<I>(I o) where I : class, IEntity
        {
            int id = o.Id;
            lock (_lock)
            {
                if (!map.ContainsKey(typeof(I)))
                {
                    return null;
                }
                var typeFilter = map[typeof(I)].Where(e => e.Id == id);
                var entity = typeFilter.FirstOrDefault();
                return entity as I;
            }
        }

        public I Find<I>(long id) where I : class, IEntity
        {
            lock (_lock)
            {
                if (!map.ContainsKey(typeof(I)))
                {
                    return null;
                }
                var typeFilter = map[typeof(I)].Where(e => e.Id == id);
                var entity = typeFilter.FirstOrDefault();
                return entity as I;
            }
        }

        public void Add(IEntity entity)
        {
            lock (_lock)
            {
                if (!map.ContainsKey(entity.GetType()))
                {
                    map.Add(entity.GetType(), new List<IEntity>());
                }
                var list = map[entity.GetType()];

                // Replacing a match keeps one entry per Id in lists filled by Add: adding Id 5
                // twice leaves only the newer one, at the end of the list.
                var existing = list.FirstOrDefault(e => entity.Id == e.Id);

                if (existing != null)
                {
                    list.Remove(existing);
                }

                list.Add(entity);
            }
        }

        public void Delete(IEntity entity)
        {
            lock (_lock)
            {
                // A type or id that is not cached is ignored.
                if (!map.ContainsKey(entity.GetType()))
                {
                    return;
                }
                var list = map[entity.GetType()];

                var existing = list.FirstOrDefault(e => entity.Id == e.Id);
                if (existing != null)
                {
                    list.Remove(existing);
                }
            }
        }

        public void Clear<I>() where I : class, IEntity
        {
            lock (_lock)
            {
                map.Remove(typeof(I));
            }
        }

        public void ClearAll()
        {
            lock (_lock)
            {
                map.Clear();
            }
        }

        public void AddTable<I>(IEnumerable<I> tableData) where I : class, IEntity
        {
            var type = typeof(I);
            lock (_lock)
            {
                // Both branches replace the type's list wholesale. A null table makes the List
                // constructor throw, and the catch leaves the map as it was.
                try
                {
                    if (!map.ContainsKey(type))
                    {
                        map.Add(type, new List<IEntity>(tableData));
                    }
                    else
                    {
                        map[type] = new List<IEntity>(tableData);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

		public IEnumerable<I> GetTable<I>(Func<IEnumerable<I>> loadIfNeeded = null) where I : class, IEntity
        {
            // Every member that changes the map takes the lock too.
            lock (_lock) {
                // A hit returns a copy, so callers cannot change the cached list.
                if (map.ContainsKey (typeof(I))) {
                    return	map [typeof(I)].Cast<I>().ToList();
                }
                if (loadIfNeeded != null) {
                    // The loader runs while the lock is held. The nested AddTable call takes the
                    // same lock again, which Monitor allows on one thread. The caller gets the
                    // loader's own sequence rather than the cached copy.
                    var table = loadIfNeeded ();
                    AddTable (table);
                    return table;
                }
                // Null, rather than an empty sequence, means the table is neither cached nor
                // loadable.
                return null;
            }
        }
    }
}
