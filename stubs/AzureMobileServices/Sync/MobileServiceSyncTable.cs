// Stand-in for the Azure Mobile Services offline table: reads and writes go to the local store, changes are queued.

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Query;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    public interface IMobileServiceSyncTable<T>
    {
        string TableName { get; }

        /// <summary>
        /// Stores the item locally and queues it for the next push; an item without an id gets a new GUID.
        /// </summary>
        Task InsertAsync(T item);

        Task UpdateAsync(T item);

        Task DeleteAsync(T item);

        /// <summary>
        /// Brings the server's changes to the items that match the query into the local store, incrementally per
        /// query id (see MobileServiceClient.cs for the request).
        /// </summary>
        Task PullAsync(string queryId, IMobileServiceTableQuery<T> query, CancellationToken cancellationToken = default(CancellationToken));

        IMobileServiceTableQuery<T> CreateQuery();

        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);

        IMobileServiceTableQuery<T> Skip(int count);

        IMobileServiceTableQuery<T> Take(int count);

        IMobileServiceTableQuery<T> IncludeTotalCount();

        Task<IEnumerable<T>> ToEnumerableAsync();

        Task<List<T>> ToListAsync();
    }

    internal sealed class MobileServiceSyncTable<T> : IMobileServiceSyncTable<T>, IMobileServiceQuerySource
    {
        readonly MobileServiceSyncContext _context;

        public MobileServiceSyncTable(MobileServiceClient client)
        {
            _context = (MobileServiceSyncContext)client.SyncContext;
            TableName = MobileServiceSerializer.GetTableName(typeof(T));
        }

        public string TableName { get; private set; }

        public Task InsertAsync(T item)
        {
            var json = MobileServiceSerializer.Serialize(item);
            if (string.IsNullOrEmpty(json.Value<string>(MobileServiceSerializer.IdName)))
            {
                json[MobileServiceSerializer.IdName] = Guid.NewGuid().ToString();
                MobileServiceSerializer.Populate(new JObject { [MobileServiceSerializer.IdName] = json[MobileServiceSerializer.IdName] }, item);
            }
            return _context.ApplyLocalAsync(TableName, MobileServiceTableOperationKind.Insert, json);
        }

        public Task UpdateAsync(T item)
        {
            return _context.ApplyLocalAsync(TableName, MobileServiceTableOperationKind.Update, WithId(item));
        }

        public Task DeleteAsync(T item)
        {
            return _context.ApplyLocalAsync(TableName, MobileServiceTableOperationKind.Delete, WithId(item));
        }

        static JObject WithId(T item)
        {
            var json = MobileServiceSerializer.Serialize(item);
            if (string.IsNullOrEmpty(json.Value<string>(MobileServiceSerializer.IdName)))
                throw new ArgumentException("The item has no id.", nameof(item));
            return json;
        }

        public Task PullAsync(string queryId, IMobileServiceTableQuery<T> query, CancellationToken cancellationToken = default(CancellationToken))
        {
            var description = ((MobileServiceTableQuery<T>)(query ?? CreateQuery())).ToDescription();
            return _context.PullAsync(TableName, queryId, description, cancellationToken);
        }

        public Task<JToken> ReadAsync(MobileServiceTableQueryDescription query)
        {
            _context.EnsureInitialized();
            return _context.Store.ReadAsync(query);
        }

        public IMobileServiceTableQuery<T> CreateQuery() { return new MobileServiceTableQuery<T>(this); }
        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate) { return CreateQuery().Where(predicate); }
        public IMobileServiceTableQuery<T> Skip(int count) { return CreateQuery().Skip(count); }
        public IMobileServiceTableQuery<T> Take(int count) { return CreateQuery().Take(count); }
        public IMobileServiceTableQuery<T> IncludeTotalCount() { return CreateQuery().IncludeTotalCount(); }
        public Task<IEnumerable<T>> ToEnumerableAsync() { return CreateQuery().ToEnumerableAsync(); }
        public Task<List<T>> ToListAsync() { return CreateQuery().ToListAsync(); }
    }
}
