// Stand-in for the Azure Mobile Services offline sync: the queue of local changes, push and incremental pull.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Query;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    /// <summary>
    /// The local store of the offline tables. Items are JSON objects keyed by their "id".
    /// </summary>
    public interface IMobileServiceLocalStore
    {
        Task InitializeAsync();

        /// <summary>
        /// A JSON array of the matching items, or {"results": [...], "count": n} when the query includes the count.
        /// </summary>
        Task<JToken> ReadAsync(MobileServiceTableQueryDescription query);

        /// <summary>
        /// The item with that id, or null.
        /// </summary>
        Task<JObject> LookupAsync(string tableName, string id);

        Task UpsertAsync(string tableName, IEnumerable<JObject> items, bool ignoreMissingColumns);

        Task DeleteAsync(string tableName, IEnumerable<string> ids);

        Task DeleteAsync(MobileServiceTableQueryDescription query);
    }

    public interface IMobileServiceSyncContext
    {
        IMobileServiceLocalStore Store { get; }

        IMobileServiceSyncHandler Handler { get; }

        bool IsInitialized { get; }

        /// <summary>
        /// The number of local changes not pushed yet.
        /// </summary>
        long PendingOperations { get; }

        Task InitializeAsync(IMobileServiceLocalStore store, IMobileServiceSyncHandler handler);

        /// <summary>
        /// Sends the queued changes in the order they were made. It does not throw for what the server refuses or
        /// for a lost connection: the outcome goes to the handler's OnPushCompleteAsync, and what was not sent stays
        /// queued.
        /// </summary>
        Task PushAsync(CancellationToken cancellationToken = default(CancellationToken));
    }

    internal sealed class MobileServiceSyncContext : IMobileServiceSyncContext
    {
        /// <summary>
        /// Local store tables of the queue ({id, sequence, kind, tableName, itemId, item}) and of the pull state
        /// ({id: table + "|" + queryId, updatedAt: the latest updatedAt pulled}).
        /// </summary>
        internal const string OperationsTable = "__operations";
        internal const string PullStateTable = "__pullstate";

        readonly MobileServiceClient _client;
        // Held by each local change, by the whole push and while a pull writes, so they never interleave.
        readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        readonly List<Operation> _operations = new List<Operation>();
        long _lastSequence;

        public MobileServiceSyncContext(MobileServiceClient client)
        {
            _client = client;
        }

        public IMobileServiceLocalStore Store { get; private set; }

        public IMobileServiceSyncHandler Handler { get; private set; }

        public bool IsInitialized { get; private set; }

        public long PendingOperations
        {
            get { lock (_operations) return _operations.Count; }
        }

        public async Task InitializeAsync(IMobileServiceLocalStore store, IMobileServiceSyncHandler handler)
        {
            if (store == null) throw new ArgumentNullException(nameof(store));
            await _lock.WaitAsync().ConfigureAwait(false);
            try
            {
                await store.InitializeAsync().ConfigureAwait(false);
                var saved = (JArray)await store.ReadAsync(new MobileServiceTableQueryDescription(OperationsTable)).ConfigureAwait(false);
                lock (_operations)
                {
                    _operations.Clear();
                    _operations.AddRange(saved.Cast<JObject>().Select(o => new Operation(_client, o)).OrderBy(o => o.Sequence));
                    _lastSequence = _operations.Count == 0 ? 0 : _operations[_operations.Count - 1].Sequence;
                }
                Store = store;
                Handler = handler ?? new MobileServiceSyncHandler();
                IsInitialized = true;
            }
            finally
            {
                _lock.Release();
            }
        }

        internal void EnsureInitialized()
        {
            if (!IsInitialized)
                throw new InvalidOperationException("The sync context has not been initialized: call InitializeAsync first.");
        }

        /// <summary>
        /// Writes a local change to the store and queues it, folded into a change already queued for the same item:
        /// an insert stays an insert with the newer item, and an insert then deleted is never sent.
        /// </summary>
        internal async Task ApplyLocalAsync(string tableName, MobileServiceTableOperationKind kind, JObject item)
        {
            EnsureInitialized();
            string id = item.Value<string>(MobileServiceSerializer.IdName);
            await _lock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (kind == MobileServiceTableOperationKind.Delete)
                    await Store.DeleteAsync(tableName, new[] { id }).ConfigureAwait(false);
                else
                    await Store.UpsertAsync(tableName, new[] { item }, false).ConfigureAwait(false);

                Operation queued;
                lock (_operations)
                    queued = _operations.FirstOrDefault(o => o.TableName == tableName && o.ItemId == id);
                if (queued == null)
                {
                    queued = new Operation(_client, tableName, id, kind, item, Interlocked.Increment(ref _lastSequence));
                    lock (_operations)
                        _operations.Add(queued);
                }
                else if (queued.Kind == MobileServiceTableOperationKind.Insert && kind == MobileServiceTableOperationKind.Delete)
                {
                    await RemoveAsync(queued).ConfigureAwait(false);
                    return;
                }
                else
                {
                    if (queued.Kind != MobileServiceTableOperationKind.Insert)
                        queued.Kind = kind == MobileServiceTableOperationKind.Insert ? MobileServiceTableOperationKind.Update : kind;
                    queued.Item = item;
                }
                await Store.UpsertAsync(OperationsTable, new[] { queued.ToJson() }, false).ConfigureAwait(false);
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Unlike the Azure Mobile Services SDK, whose PushAsync throws
        /// MobileServicePushFailedException when operations are refused or the push is cut short,
        /// this stub returns normally in those cases and reports the outcome only through
        /// OnPushCompleteAsync.
        /// </summary>
        public async Task PushAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            EnsureInitialized();
            await _lock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                var errors = new List<MobileServiceTableOperationError>();
                var status = MobileServicePushStatus.Complete;
                List<Operation> pending;
                lock (_operations)
                    pending = _operations.ToList();
                foreach (var operation in pending)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        status = MobileServicePushStatus.CancelledByToken;
                        break;
                    }
                    try
                    {
                        var result = await Handler.ExecuteTableOperationAsync(operation).ConfigureAwait(false);
                        if (result != null && result.HasValues && operation.Kind != MobileServiceTableOperationKind.Delete)
                            await Store.UpsertAsync(operation.TableName, new[] { result }, true).ConfigureAwait(false);
                        await RemoveAsync(operation).ConfigureAwait(false);
                    }
                    catch (MobileServiceInvalidOperationException e)
                    {
                        errors.Add(new MobileServiceTableOperationError(operation, e.Response?.StatusCode, e.Message));
                    }
                    catch (Exception e) when (e is HttpRequestException || e is WebException || e is OperationCanceledException)
                    {
                        status = cancellationToken.IsCancellationRequested ? MobileServicePushStatus.CancelledByToken : MobileServicePushStatus.CancelledByNetworkError;
                        break;
                    }
                }
                await Handler.OnPushCompleteAsync(new MobileServicePushCompletionResult(status, errors)).ConfigureAwait(false);
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Fetches the items of the table written since the last pull with this query id (all of them the first
        /// time), stores those that match the query, removes those deleted on the server, and remembers the latest
        /// updatedAt. Items with a change still queued keep their local state.
        /// </summary>
        internal async Task PullAsync(string tableName, string queryId, MobileServiceTableQueryDescription query, CancellationToken cancellationToken)
        {
            EnsureInitialized();
            string stateId = tableName + "|" + queryId;
            DateTime? since = null;
            if (queryId != null)
                since = (await Store.LookupAsync(PullStateTable, stateId).ConfigureAwait(false))?.Value<DateTime?>(MobileServiceSerializer.UpdatedAtName);

            var table = new MobileServiceTable(_client, tableName);
            var items = (await table.ReadItemsAsync(true, since, cancellationToken).ConfigureAwait(false)).OfType<JObject>().ToList();

            await _lock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                // The SDK pushes the pending operations first when the pulled table has any. This
                // stub pushes nothing: it skips pulled items that have a queued change and leaves
                // the queue as it is.
                HashSet<string> queuedIds;
                lock (_operations)
                    queuedIds = new HashSet<string>(_operations.Where(o => o.TableName == tableName).Select(o => o.ItemId));
                var fresh = items.Where(i => !queuedIds.Contains(i.Value<string>(MobileServiceSerializer.IdName))).ToList();
                var deleted = fresh.Where(i => i.Value<bool?>(MobileServiceSerializer.DeletedName) == true).ToList();
                // The query's filter runs here on the items already fetched, whereas the SDK sends
                // it with the pull request. No other part of the query is used.
                var kept = fresh.Except(deleted).Where(i => query.Filter == null || query.Filter(i)).ToList();

                await Store.UpsertAsync(tableName, kept, true).ConfigureAwait(false);
                await Store.DeleteAsync(tableName, deleted.Select(i => i.Value<string>(MobileServiceSerializer.IdName)).ToList()).ConfigureAwait(false);

                var latest = items.Select(i => i.Value<DateTime?>(MobileServiceSerializer.UpdatedAtName)).Where(d => d.HasValue).Select(d => d.Value.ToUniversalTime()).DefaultIfEmpty().Max();
                if (queryId != null && latest != default(DateTime) && (!since.HasValue || latest > since.Value.ToUniversalTime()))
                {
                    var state = new JObject { [MobileServiceSerializer.IdName] = stateId, [MobileServiceSerializer.UpdatedAtName] = latest };
                    await Store.UpsertAsync(PullStateTable, new[] { state }, false).ConfigureAwait(false);
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        async Task RemoveAsync(Operation operation)
        {
            lock (_operations)
                _operations.Remove(operation);
            await Store.DeleteAsync(OperationsTable, new[] { operation.Id }).ConfigureAwait(false);
        }

        sealed class Operation : IMobileServiceTableOperation
        {
            readonly MobileServiceClient _client;

            public Operation(MobileServiceClient client, string tableName, string itemId, MobileServiceTableOperationKind kind, JObject item, long sequence)
            {
                _client = client;
                Id = Guid.NewGuid().ToString();
                TableName = tableName;
                ItemId = itemId;
                Kind = kind;
                Item = item;
                Sequence = sequence;
            }

            public Operation(MobileServiceClient client, JObject saved)
                : this(client, saved.Value<string>("tableName"), saved.Value<string>("itemId"),
                       (MobileServiceTableOperationKind)Enum.Parse(typeof(MobileServiceTableOperationKind), saved.Value<string>("kind")),
                       (JObject)saved["item"], saved.Value<long>("sequence"))
            {
                Id = saved.Value<string>(MobileServiceSerializer.IdName);
            }

            public string Id { get; private set; }

            public long Sequence { get; private set; }

            public string TableName { get; private set; }

            public MobileServiceTableOperationKind Kind { get; set; }

            public string ItemId { get; private set; }

            public JObject Item { get; set; }

            public IMobileServiceTable Table
            {
                get { return _client.GetTable(TableName); }
            }

            public async Task<JObject> ExecuteAsync()
            {
                JToken result;
                if (Kind == MobileServiceTableOperationKind.Insert)
                    result = await Table.InsertAsync(Item).ConfigureAwait(false);
                else if (Kind == MobileServiceTableOperationKind.Update)
                    result = await Table.UpdateAsync(Item).ConfigureAwait(false);
                else
                    result = await Table.DeleteAsync(Item).ConfigureAwait(false);
                return result as JObject;
            }

            public JObject ToJson()
            {
                return new JObject
                {
                    [MobileServiceSerializer.IdName] = Id,
                    ["sequence"] = Sequence,
                    ["kind"] = Kind.ToString(),
                    ["tableName"] = TableName,
                    ["itemId"] = ItemId,
                    ["item"] = Item
                };
            }
        }
    }
}
