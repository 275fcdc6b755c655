/*
 * Hands out SQLite connections for a database path or an EVContext. Both Create overloads return a
 * bare connection and are marked obsolete; CreateLock and CreateLockAsync instead return a
 * SQLiteConnectionLock, whose Connection property the obsolete message points to.
 */
using System;
using System.Threading.Tasks;
using SQLite;

namespace Events.Services
{
    public interface ISQLiteConnectionProvider
    {
        /// <summary>
        /// The false flag means callers still compile, with a warning rather than an error.
        /// </summary>
        [Obsolete("Method is depricated because it has lack of synchronization. Use CreateLockAsync and Connection property of the returned object", false)]
        SQLiteConnection Create(string databasePath);

        [Obsolete("Method is depricated because it has lack of synchronization. Use CreateLockAsync and Connection property of the returned object", false)]
        SQLiteConnection Create(EVContext context);

        SQLiteConnectionLock CreateLock(string databasePath);
        SQLiteConnectionLock CreateLock(EVContext context);

        Task<SQLiteConnectionLock> CreateLockAsync(string databasePath);
        Task<SQLiteConnectionLock> CreateLockAsync(EVContext context);
    }
}
