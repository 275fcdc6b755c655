using System;
using System.Collections.Generic;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// In-memory copy of the tables already read, keyed by entity type and id.
    /// </summary>
    public interface IIdentityMap
    {
        I Find<I>(long id) where I : class, IEntity;

        void Add(IEntity entity);

        void Delete(IEntity entity);

        void Clear<I>() where I : class, IEntity;

        /// <summary>
        /// The cached table, loaded with loadIfNeeded the first time; null when not cached and no
        /// loader is given.
        /// </summary>
        IEnumerable<I> GetTable<I>(Func<IEnumerable<I>> loadIfNeeded = null) where I : class, IEntity;
    }
}
