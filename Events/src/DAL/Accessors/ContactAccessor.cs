/*
 * Reads the contacts of one conference from SQLite, and each method holds a connection lock while
 * its query runs. All and AllSpeakers filter rows in the database, then sort them in memory by
 * last name and then first name. Find returns one contact by conference and id.
 */
using System.Collections.Generic;
using System.Linq;
using Events.Domain.Entities;
using Events.IOC;
using Events.Services;

namespace Events.DAL.Accessors
{
    [Implementation(Scope = Scope.Prototype)]
    sealed class ContactAccessor : IContactAccessor
    {
        private readonly ISQLiteConnectionProvider _connectionProvider;

        public ContactAccessor(ISQLiteConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// A context that is not an EVContext makes this cast throw before any query runs.
        /// </summary>
        SQLiteConnectionLock Lock()
        {
            return _connectionProvider.CreateLock((EVContext)App.Context);
        }

        public List<TContactEntity> All<TContactEntity>(int conferenceId) where TContactEntity : ContactShortEntity, new()
        {
            // ToList must run inside the using: the query is lazy, so rows read after the lock is
            // disposed would be read outside it.
            using (var con = Lock())
                return
                       con.Connection.Table<TContactEntity>().Where(c => c.ConferenceId == conferenceId)
                       .AsEnumerable()
                       .OrderBy(c => c.LastName, System.StringComparer.CurrentCultureIgnoreCase)
                       .ThenBy(c => c.FirstName, System.StringComparer.CurrentCultureIgnoreCase)
                       .ToList();
        }

        public List<TContactEntity> AllSpeakers<TContactEntity>(int conferenceId) where TContactEntity : ContactShortEntity, new()
        {
            using (var con = Lock())
                return
                    con.Connection.Table<TContactEntity>().Where(c => c.ConferenceId == conferenceId && c.Role == 0)
                    .AsEnumerable()
                    .OrderBy(c => c.LastName, System.StringComparer.CurrentCultureIgnoreCase)
                    .ThenBy(c => c.FirstName, System.StringComparer.CurrentCultureIgnoreCase)
                    .ToList();
        }

        public TContactEntity Find<TContactEntity>(int conferenceId, int id) where TContactEntity : ContactShortEntity, new()
        {
            using (var con = Lock())
                return con.Connection.Table<TContactEntity>().Where(c => c.ConferenceId == conferenceId).Where(c => c.Id == id).FirstOrDefault();
        }
    }
}
