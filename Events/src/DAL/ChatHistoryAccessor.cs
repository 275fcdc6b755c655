/*
 * Reads and stores chat messages in the client SQLite database. Every method gets a lock from
 * CreateLockAsync, which looks up the client database path and asks the connection provider for a
 * lock on it. The query runs inside a using block, so the connection and lock are released when
 * the method returns. Reads are limited to one SessionId and, where given, to one dialog partner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Events.Domain.Entities;
using Events.IOC;
using Events.PlatformBridge;
using Events.Services;
using SQLite;

namespace Events.DAL
{
    [Implementation(Scope = Scope.Prototype)]
    public class ChatHistoryAccessor : IChatHistoryAccessor
    {
        private readonly ISQLiteConnectionProvider _connectionProvider;

        private readonly IDatabaseProvider _databaseProvider;

        public ChatHistoryAccessor(ISQLiteConnectionProvider connectionProvider, IDatabaseProvider databaseProvider)
        {
            _connectionProvider = connectionProvider;
            _databaseProvider = databaseProvider;
        }

        /// <summary>
        /// Returns each message in the session that secondUser sent or received, oldest first. The
        /// query runs synchronously while the lock is held, and Task.FromResult only wraps the
        /// finished list.
        /// </summary>
        public async Task<IReadOnlyList<ChatMessage>> GetDialogMessages(string sessionId, string secondUser)
        {
            using (SQLiteConnectionLock lockDatabase = await CreateLockAsync().ConfigureAwait(false))
            {
                return await Task.FromResult(lockDatabase.Connection.Table<ChatMessage>()
                    .Where(m => (m.From == secondUser || m.To == secondUser) && m.SessionId == sessionId)
                    .OrderBy(m => m.Timestamp)
                    .ToList());
            }
        }

        // Последнее сообщение в диалоге
        public async Task<IReadOnlyDictionary<string, ChatMessage>> GetLastMessagesGroupedByDialogs(string sessionId)
        {
            using (SQLiteConnectionLock lockDatabase = await CreateLockAsync().ConfigureAwait(false))
            {
                // Keys each message by the other party: if From equals sessionId the key is To,
                // otherwise it is From. With sessionId "a", messages a→b and c→a land under "b"
                // and "c". Only the newest message in each group is kept, and ToDictionary uses
                // the same key, so no two entries collide.
                return await Task.FromResult(lockDatabase.Connection.Table<ChatMessage>()
                    .Where(m => m.SessionId == sessionId)
                    .GroupBy(m => m.From == sessionId ? m.To : m.From)
                    .Select(g => g.OrderByDescending(m => m.Timestamp).First())
                    .ToDictionary(m => m.From == sessionId ? m.To : m.From));
            }
        }

        public async Task<ChatMessage> GetLastMessageInDialog(string sessionId, string secondUser)
        {
            using (SQLiteConnectionLock lockDatabase = await CreateLockAsync().ConfigureAwait(false))
            {
                // Uses the same filter as GetDialogMessages but sorts newest first, and yields
                // default when the dialog has no messages.
                return await Task.FromResult(lockDatabase.Connection.Table<ChatMessage>()
                    .Where(m => m.SessionId == sessionId)
                    .Where(m => m.From == secondUser || m.To == secondUser)
                    .OrderByDescending(m => m.Timestamp)
                    .FirstOrDefault());
            }
        }

        public async Task AddMessage(ChatMessage message)
        {
            using (SQLiteConnectionLock lockDatabase = await CreateLockAsync().ConfigureAwait(false))
            {
                lockDatabase.Connection.Insert(message);
            }
        }

        /// <summary>
        /// Resolves the path on every call; the returned lock must be disposed by the caller.
        /// </summary>
        private Task<SQLiteConnectionLock> CreateLockAsync()
        {
            string dbFullPath = _databaseProvider.GetClientDatabasePath();
            return _connectionProvider.CreateLockAsync(dbFullPath);
        }
    }
}
