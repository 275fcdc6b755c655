/*
 * Stores chat account credentials in the client SQLite database. Each public method first obtains
 * a connection lock for the client database path. It then runs one synchronous SQLite call on the
 * locked connection and disposes the lock when its using block ends, so each operation holds the
 * connection only for that single call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Events.Domain.Entities;
using Events.IOC;
using Events.PlatformBridge;
using Events.Services;
using Nito.AsyncEx;
using Events.Utils;

namespace Events.DAL
{
    [Implementation (Scope = Scope.Prototype)]
    public class ChatAccountsAccessor : IChatAccountsAccessor
    {
        private readonly ISQLiteConnectionProvider _connectionProvider;
        private readonly IDatabaseProvider _databaseProvider;

        public ChatAccountsAccessor (ISQLiteConnectionProvider connectionProvider, IDatabaseProvider databaseProvider)
        {
            _connectionProvider = connectionProvider;
            _databaseProvider = databaseProvider;
        }

        public async Task<IReadOnlyList<ChatAccount>> GetAccounts ()
        {
            using (var connectionLock = await CreateLockAsync ().ConfigureAwait (false))
            {
                // ToList materialises the rows while the lock is still held, so the returned list
                // does not depend on the connection afterwards.
                return connectionLock.Connection.Table<ChatAccount> ().ToList<ChatAccount> ();
            }
        }

        public async Task AddAccount (string username, string password, string hostname, int port)
        {
            using (var connectionLock = await CreateLockAsync ().ConfigureAwait (false))
            {
                // InsertOrReplace is keyed on the Username primary key, so adding an existing
                // username overwrites that account's password, host and port.
                connectionLock.Connection.InsertOrReplace (new ChatAccount
                {
                    Username = username,
                    Password = password,
                    Hostname = hostname,
                    Port = port
                });
            }
        }

        public async Task RemoveAccount (string username)
        {
            using (var connectionLock = await CreateLockAsync ().ConfigureAwait (false))
            {
                // Deletes by primary key. The affected row count is discarded, so removing an
                // unknown username completes without any signal.
                connectionLock.Connection.Delete<ChatAccount> (username);
            }
        }

        private Task<SQLiteConnectionLock> CreateLockAsync ()
        {
            // The database path is asked for again on every call.
            var path = _databaseProvider.GetClientDatabasePath ();
            return _connectionProvider.CreateLockAsync (path);
        }
    }
}
