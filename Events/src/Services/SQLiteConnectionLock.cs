/*
 * Pairs an open SQLite connection with a lock handle so that one using block releases both.
 */
using System;
using System.Collections.Concurrent;
using SQLite;

namespace Events.Services
{
    public class SQLiteConnectionLock : IDisposable
    {
        private IDisposable _lockDisposable;
        private SQLiteConnection _connection;

        public SQLiteConnectionLock(SQLiteConnection connection, IDisposable lockDisposable)
        {
            _connection = connection;
            _lockDisposable = lockDisposable;
        }

        public SQLiteConnection Connection => _connection;

        /// <summary>
        /// Closes the connection before releasing the lock, so the connection is already closed
        /// when the lock is freed. Each field is nulled, so calling Dispose again does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }

            if (_lockDisposable != null)
            {
                _lockDisposable.Dispose();
                _lockDisposable = null;
            }
        }
    }
}
