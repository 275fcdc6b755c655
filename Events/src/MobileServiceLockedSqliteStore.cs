/*
 * Serializes the store's asynchronous delete, lookup, read and upsert overrides through one
 * AsyncLock, so that on a given store instance only one of them runs against the SQLite database
 * at a time. Each override takes the lock, awaits the matching MobileServiceSQLiteStore method
 * inside it, and releases the lock when the using block ends, even if the base call throws.
 * Callers get the same results and exceptions as they would from the base store.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Microsoft.WindowsAzure.MobileServices.Eventing;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Microsoft.WindowsAzure.MobileServices.Query;
using Nito.AsyncEx;

namespace Events
{
    /// <summary>
    /// Provides a wrapper around MobileServiceSQLiteStore that has a lock around
    /// all the asynchronous methods.
    /// </summary>
    public class MobileServiceLockedSqliteStore : MobileServiceSQLiteStore
    {
        /// <summary>
        /// Nito AsyncEx lock that is awaited instead of blocking a thread. Each store instance has
        /// its own lock, shared by all five overrides, so a read waits for any running upsert or
        /// delete on that instance.
        /// </summary>
        readonly AsyncLock _asyncLock = new AsyncLock();

        public MobileServiceLockedSqliteStore(string databasePath)
            : base(databasePath)
        {

        }

        public override async Task DeleteAsync(string tableName, IEnumerable<string> ids)
        {
            // ConfigureAwait(false) lets acquiring the lock continue without returning to the
            // caller's synchronization context.
            using (await _asyncLock.LockAsync().ConfigureAwait(false))
            {
                await base.DeleteAsync(tableName, ids);
            }
        }

        public override async Task DeleteAsync(MobileServiceTableQueryDescription query)
        {
            using (await _asyncLock.LockAsync().ConfigureAwait(false))
            {
                await base.DeleteAsync(query);
            }
        }

        public override async Task<JObject> LookupAsync(string tableName, string id)
        {
            using (await _asyncLock.LockAsync().ConfigureAwait(false))
            {
                return await base.LookupAsync(tableName, id);
            }
        }

        public override async Task<JToken> ReadAsync(MobileServiceTableQueryDescription query)
        {
            using (await _asyncLock.LockAsync().ConfigureAwait(false))
            {
                return await base.ReadAsync(query);
            }
        }

        public override async Task UpsertAsync(string tableName, IEnumerable<JObject> items, bool ignoreMissingColumns)
        {
            using (await _asyncLock.LockAsync().ConfigureAwait(false))
            {
                await base.UpsertAsync(tableName, items, ignoreMissingColumns);
            }
        }
    }
}
