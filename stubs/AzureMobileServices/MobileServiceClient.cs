// Stand-in for the Azure Mobile Services client (MobileServiceClient): tables over HTTP to the app's backend.
//
// Protocol (what the backend stand-in serves). {url} is the client's application URI with a trailing '/'.
// Every request carries the header "X-Application-Key: {applicationKey}" when the client was given a key.
// Items are JSON objects. System properties, set by the server only (what the client sends for them is ignored):
//   "id" (string; the server makes one, e.g. a GUID, when an insert has none or an empty one),
//   "createdAt" (set when the server creates the item), "updatedAt" (set on every write),
//   "version" (string, changed on every write), "deleted" (bool, soft delete).
// Dates are ISO 8601 in UTC, e.g. "2016-05-01T10:20:30.1234567Z".
//   GET    {url}tables/{Table}                          -> 200, JSON array of the items whose "deleted" is not true
//   GET    {url}tables/{Table}?includeDeleted=true      -> 200, JSON array of all items, soft-deleted ones included
//          optional "&updatedAt-after={ISO date}"      -> only items whose updatedAt is strictly later (used by pulls)
//   POST   {url}tables/{Table}          body: item      -> 201/200, the stored item (insert)
//   PATCH  {url}tables/{Table}/{id}     body: item      -> 200, the stored item; its properties are merged into the
//          stored one, and an id that does not exist yet is created (upsert); "deleted": true soft-deletes it
//   DELETE {url}tables/{Table}/{id}                     -> 200 with the soft-deleted item (deleted = true), or 204
//   Errors: any non-2xx status with body {"error": "message"} -> MobileServiceInvalidOperationException(message);
//   no connection (network off, backend down) -> System.Net.WebException.
// {Table} is the item type's DataContract Name when it has one, else the type name. Query filters, ordering, paging
// and counts (Where, OrderBy, Skip, Take, IncludeTotalCount) are worked out on the client from the array it gets.
// Property names are the item type's JSON names (DataMember / JsonProperty names, else the property name); a
// property named Id, CreatedAt, UpdatedAt, Version or Deleted (any case) or marked with the matching attribute is
// sent under the system name above.
// The HTTP stack is HttpClientHandler, which goes through the process's default proxy unless the caller passes a
// handler of its own.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices
{
    public class MobileServiceClient
    {
        readonly HttpClient _httpClient;
        readonly string _baseUrl;

        public MobileServiceClient(Uri applicationUri, string applicationKey, params HttpMessageHandler[] handlers)
        {
            if (applicationUri == null) throw new ArgumentNullException(nameof(applicationUri));
            ApplicationUri = applicationUri;
            ApplicationKey = applicationKey;
            _baseUrl = applicationUri.AbsoluteUri.TrimEnd('/') + "/";
            _httpClient = new HttpClient(CreatePipeline(handlers));
            SyncContext = new MobileServiceSyncContext(this);
        }

        public Uri ApplicationUri { get; private set; }

        public string ApplicationKey { get; private set; }

        public IMobileServiceSyncContext SyncContext { get; private set; }

        public IMobileServiceTable GetTable(string tableName)
        {
            return new MobileServiceTable(this, tableName);
        }

        public IMobileServiceTable<T> GetTable<T>()
        {
            return new MobileServiceTable<T>(this);
        }

        public IMobileServiceSyncTable<T> GetSyncTable<T>()
        {
            return new MobileServiceSyncTable<T>(this);
        }

        /// <summary>
        /// DelegatingHandlers are chained in the given order; a last handler that is not a DelegatingHandler is the
        /// innermost one, else a plain HttpClientHandler is.
        /// </summary>
        static HttpMessageHandler CreatePipeline(HttpMessageHandler[] handlers)
        {
            var list = (handlers ?? new HttpMessageHandler[0]).Where(h => h != null).ToList();
            HttpMessageHandler inner = null;
            if (list.Count > 0 && !(list[list.Count - 1] is DelegatingHandler))
            {
                inner = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
            }
            inner = inner ?? new HttpClientHandler();
            for (int i = list.Count - 1; i >= 0; i--)
            {
                var delegating = (DelegatingHandler)list[i];
                delegating.InnerHandler = inner;
                inner = delegating;
            }
            return inner;
        }

        internal async Task<JToken> SendAsync(HttpMethod method, string relativeUrl, JObject body, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(method, _baseUrl + relativeUrl);
            if (!string.IsNullOrEmpty(ApplicationKey))
                request.Headers.Add("X-Application-Key", ApplicationKey);
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            if (body != null)
                request.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json");

            HttpResponseMessage response;
            try
            {
                response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                // The callers take a failed connection as the platform's WebException.
                throw new System.Net.WebException(e.Message, e, System.Net.WebExceptionStatus.ConnectFailure, null);
            }
            string text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                throw new MobileServiceInvalidOperationException(ErrorMessage(response, text), request, response);
            return string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text);
        }

        static string ErrorMessage(HttpResponseMessage response, string text)
        {
            try
            {
                var error = (JToken.Parse(text) as JObject)?.Value<string>("error");
                if (!string.IsNullOrEmpty(error))
                    return error;
            }
            catch (JsonException)
            {
            }
            return string.Format("The request could not be completed. ({0} {1})", (int)response.StatusCode, response.ReasonPhrase);
        }
    }

    /// <summary>
    /// A table of JSON items on the server.
    /// </summary>
    public interface IMobileServiceTable
    {
        MobileServiceClient MobileServiceClient { get; }

        string TableName { get; }

        Task<JToken> InsertAsync(JObject item);

        Task<JToken> UpdateAsync(JObject item);

        Task<JToken> DeleteAsync(JObject item);
    }

    public interface IMobileServiceTable<T> : IMobileServiceTable
    {
        Task InsertAsync(T item);

        Task UpdateAsync(T item);

        Task DeleteAsync(T item);

        IMobileServiceTableQuery<T> CreateQuery();

        IMobileServiceTableQuery<T> Where(System.Linq.Expressions.Expression<Func<T, bool>> predicate);

        IMobileServiceTableQuery<T> Skip(int count);

        IMobileServiceTableQuery<T> Take(int count);

        IMobileServiceTableQuery<T> IncludeDeleted();

        IMobileServiceTableQuery<T> IncludeTotalCount();

        Task<IEnumerable<T>> ToEnumerableAsync();

        Task<List<T>> ToListAsync();
    }

    internal class MobileServiceTable : IMobileServiceTable
    {
        public MobileServiceTable(MobileServiceClient client, string tableName)
        {
            MobileServiceClient = client;
            TableName = tableName;
        }

        public MobileServiceClient MobileServiceClient { get; private set; }

        public string TableName { get; private set; }

        string TableUrl { get { return "tables/" + Uri.EscapeDataString(TableName); } }

        public Task<JToken> InsertAsync(JObject item)
        {
            return MobileServiceClient.SendAsync(HttpMethod.Post, TableUrl, item, CancellationToken.None);
        }

        public Task<JToken> UpdateAsync(JObject item)
        {
            return MobileServiceClient.SendAsync(HttpMethod.Patch, ItemUrl(item), item, CancellationToken.None);
        }

        public Task<JToken> DeleteAsync(JObject item)
        {
            return MobileServiceClient.SendAsync(HttpMethod.Delete, ItemUrl(item), null, CancellationToken.None);
        }

        /// <summary>
        /// GET of the whole table; with updatedAfter, only the items written after that time (deleted ones included).
        /// </summary>
        internal async Task<JArray> ReadItemsAsync(bool includeDeleted, DateTime? updatedAfter, CancellationToken cancellationToken)
        {
            string url = TableUrl;
            if (includeDeleted)
                url += "?includeDeleted=true";
            if (updatedAfter.HasValue)
                url += (includeDeleted ? "&" : "?") + "updatedAt-after=" + Uri.EscapeDataString(updatedAfter.Value.ToUniversalTime().ToString("o"));
            var result = await MobileServiceClient.SendAsync(HttpMethod.Get, url, null, cancellationToken).ConfigureAwait(false);
            return result as JArray ?? new JArray();
        }

        string ItemUrl(JObject item)
        {
            string id = item?.Value<string>(MobileServiceSerializer.IdName);
            if (string.IsNullOrEmpty(id))
                throw new ArgumentException("The item has no id.", nameof(item));
            return TableUrl + "/" + Uri.EscapeDataString(id);
        }
    }

    internal sealed class MobileServiceTable<T> : MobileServiceTable, IMobileServiceTable<T>, IMobileServiceQuerySource
    {
        public MobileServiceTable(MobileServiceClient client)
            : base(client, MobileServiceSerializer.GetTableName(typeof(T)))
        {
        }

        public async Task InsertAsync(T item)
        {
            var result = await InsertAsync(MobileServiceSerializer.Serialize(item)).ConfigureAwait(false);
            MobileServiceSerializer.Populate(result as JObject, item);
        }

        public async Task UpdateAsync(T item)
        {
            var result = await UpdateAsync(MobileServiceSerializer.Serialize(item)).ConfigureAwait(false);
            MobileServiceSerializer.Populate(result as JObject, item);
        }

        public Task DeleteAsync(T item)
        {
            return DeleteAsync(MobileServiceSerializer.Serialize(item));
        }

        public async Task<JToken> ReadAsync(Query.MobileServiceTableQueryDescription query)
        {
            var items = await ReadItemsAsync(query.IncludeDeleted, null, CancellationToken.None).ConfigureAwait(false);
            return query.Evaluate(items.OfType<JObject>());
        }

        public IMobileServiceTableQuery<T> CreateQuery() { return new MobileServiceTableQuery<T>(this); }
        public IMobileServiceTableQuery<T> Where(System.Linq.Expressions.Expression<Func<T, bool>> predicate) { return CreateQuery().Where(predicate); }
        public IMobileServiceTableQuery<T> Skip(int count) { return CreateQuery().Skip(count); }
        public IMobileServiceTableQuery<T> Take(int count) { return CreateQuery().Take(count); }
        public IMobileServiceTableQuery<T> IncludeDeleted() { return CreateQuery().IncludeDeleted(); }
        public IMobileServiceTableQuery<T> IncludeTotalCount() { return CreateQuery().IncludeTotalCount(); }
        public Task<IEnumerable<T>> ToEnumerableAsync() { return CreateQuery().ToEnumerableAsync(); }
        public Task<List<T>> ToListAsync() { return CreateQuery().ToListAsync(); }
    }
}
