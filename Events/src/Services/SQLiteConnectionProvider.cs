/*
 * Opens SQLite connections either by name or by an EVContext's content database path. It also
 * hands out connections paired with a per-path AsyncLock, so callers using the same file take
 * turns. GetLockByPath keeps one lock per path, created on first use. CreateLock and
 * CreateLockAsync acquire that lock, then CreateConnectionLock opens the connection and returns
 * both together as a SQLiteConnectionLock. The EVContext overloads validate the context before
 * resolving its path.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Events.IOC;
using Events.PlatformBridge;
using MvvmCross.Platform;
using MvvmCross.Plugins.Sqlite;
using Nito.AsyncEx;
using SQLite;

namespace Events.Services
{
    [Implementation(Lazy = true, Scope = IOC.Scope.Singleton)]
    internal class SQLiteConnectionProvider : ISQLiteConnectionProvider
    {
        private readonly IMvxSqliteConnectionFactory _factory;
        private readonly IDatabaseProvider _dbProvider;
        /// <summary>
        /// Keys are compared as exact path strings and entries are never removed. The table
        /// coordinates only callers that share this provider instance.
        /// </summary>
        private readonly Dictionary<string, AsyncLock> _locksByPath;

        public SQLiteConnectionProvider(IMvxSqliteConnectionFactory factory, IDatabaseProvider dbProvider)
        {
            _factory = factory;
            _dbProvider = dbProvider;
            _locksByPath = new Dictionary<string, AsyncLock>();
        }

        public SQLiteConnection Create(string name)
        {
            return _factory.GetConnection(name, true);
        }

        public SQLiteConnection Create(EVContext context)
        {
            Validate(context);
            return Create(_dbProvider.GetContentDatabasePath(context));
        }

        public SQLiteConnectionLock CreateLock(string databasePath)
        {
            var key = GetLockByPath(databasePath);
            // Blocks the calling thread until the lock is free. Nito's AsyncLock is not reentrant,
            // so asking again for the same path while holding it waits forever.
            var lockDisposable = key.Lock();

            return CreateConnectionLock(databasePath, lockDisposable);
        }

        public SQLiteConnectionLock CreateLock(EVContext context)
        {
            Validate(context);
            return CreateLock(_dbProvider.GetContentDatabasePath(context));
        }

        public async Task<SQLiteConnectionLock> CreateLockAsync(string databasePath)
        {
            var key = GetLockByPath(databasePath);
            var lockDisposable = await key.LockAsync().ConfigureAwait(false);

            return CreateConnectionLock(databasePath, lockDisposable);
        }

        public Task<SQLiteConnectionLock> CreateLockAsync(EVContext context)
        {
            Validate(context);
            return CreateLockAsync(_dbProvider.GetContentDatabasePath(context));
        }

        private AsyncLock GetLockByPath(string databasePath)
        {
            AsyncLock key;

            // The monitor makes the check-then-add atomic, so two first-time callers for one path
            // still end up with a single AsyncLock.
            lock (_locksByPath)
            {
                if (!_locksByPath.TryGetValue(databasePath, out key))
                {
                    key = new AsyncLock();
                    _locksByPath[databasePath] = key;
                }
            }

            return key;
        }

        private SQLiteConnectionLock CreateConnectionLock(string databasePath, IDisposable lockDisposable)
        {
            try
            {
                var connection = Create(databasePath);
                return new SQLiteConnectionLock(connection, lockDisposable);
            }
            catch
            {
                // If opening the connection throws, the acquired lock is released before
                // rethrowing, since the caller never receives it.
                lockDisposable.Dispose();
                throw;
            }
        }

        private void Validate(EVContext context)
        {
            // A null context throws ArgumentNullException, and a context with a null Id throws
            // ArgumentException, both before any path lookup.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (context.Id == null)
            {
                throw new ArgumentException("Id");
            }
        }
    }
}
