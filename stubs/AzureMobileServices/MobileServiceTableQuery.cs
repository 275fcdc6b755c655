// Stand-in for the Azure Mobile Services table queries: LINQ-style queries worked out on the client.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Query;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices
{
    public interface IMobileServiceTableQuery<T>
    {
        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);

        IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector);

        IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector);

        IMobileServiceTableQuery<T> Skip(int count);

        IMobileServiceTableQuery<T> Take(int count);

        IMobileServiceTableQuery<T> IncludeDeleted();

        /// <summary>
        /// The results then carry the number of all matching items, before Skip and Take (see IQueryResultEnumerable).
        /// </summary>
        IMobileServiceTableQuery<T> IncludeTotalCount();

        Task<IEnumerable<T>> ToEnumerableAsync();

        Task<List<T>> ToListAsync();
    }

    public interface IQueryResultEnumerable<out T> : IEnumerable<T>
    {
        /// <summary>
        /// The number of all matching items when the query asked for it with IncludeTotalCount, else -1.
        /// </summary>
        long TotalCount { get; }
    }

    /// <summary>
    /// Where a query reads its items from: the server table or the local store.
    /// </summary>
    internal interface IMobileServiceQuerySource
    {
        string TableName { get; }

        /// <summary>
        /// Returns a JSON array of items, or {"results": [...], "count": n} when the query includes the total count.
        /// </summary>
        Task<JToken> ReadAsync(MobileServiceTableQueryDescription query);
    }

    internal sealed class MobileServiceTableQuery<T> : IMobileServiceTableQuery<T>
    {
        readonly IMobileServiceQuerySource _source;
        List<Func<T, bool>> _filters = new List<Func<T, bool>>();
        List<Tuple<Func<T, object>, bool>> _ordering = new List<Tuple<Func<T, object>, bool>>();
        int? _skip;
        int? _take;
        bool _includeDeleted;
        bool _includeTotalCount;

        public MobileServiceTableQuery(IMobileServiceQuerySource source)
        {
            _source = source;
        }

        /// <summary>
        /// Every step returns a new query, so a query kept in a variable can be refined in several ways.
        /// </summary>
        MobileServiceTableQuery<T> With(Action<MobileServiceTableQuery<T>> change)
        {
            var copy = (MobileServiceTableQuery<T>)MemberwiseClone();
            copy._filters = new List<Func<T, bool>>(_filters);
            copy._ordering = new List<Tuple<Func<T, object>, bool>>(_ordering);
            change(copy);
            return copy;
        }

        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            var compiled = predicate.Compile();
            return With(q => q._filters.Add(compiled));
        }

        public IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var compiled = keySelector.Compile();
            return With(q => q._ordering.Add(Tuple.Create<Func<T, object>, bool>(x => compiled(x), false)));
        }

        public IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var compiled = keySelector.Compile();
            return With(q => q._ordering.Add(Tuple.Create<Func<T, object>, bool>(x => compiled(x), true)));
        }

        public IMobileServiceTableQuery<T> Skip(int count)
        {
            return With(q => q._skip = (q._skip ?? 0) + count);
        }

        public IMobileServiceTableQuery<T> Take(int count)
        {
            return With(q => q._take = q._take.HasValue ? Math.Min(q._take.Value, count) : count);
        }

        public IMobileServiceTableQuery<T> IncludeDeleted()
        {
            return With(q => q._includeDeleted = true);
        }

        public IMobileServiceTableQuery<T> IncludeTotalCount()
        {
            return With(q => q._includeTotalCount = true);
        }

        public async Task<IEnumerable<T>> ToEnumerableAsync()
        {
            var result = await _source.ReadAsync(ToDescription()).ConfigureAwait(false);
            long count = -1;
            var items = result as JArray;
            if (result is JObject withCount)
            {
                items = (JArray)withCount["results"];
                count = withCount.Value<long>("count");
            }
            var list = items.Select(i => MobileServiceSerializer.Deserialize<T>((JObject)i)).ToList();
            return new QueryResultEnumerable<T>(list, count);
        }

        public async Task<List<T>> ToListAsync()
        {
            return (await ToEnumerableAsync().ConfigureAwait(false)).ToList();
        }

        /// <summary>
        /// The same query over JSON items: each item is read as a T to run the predicates and key selectors on it.
        /// </summary>
        internal MobileServiceTableQueryDescription ToDescription()
        {
            var filters = _filters.ToArray();
            var description = new MobileServiceTableQueryDescription(_source.TableName)
            {
                Skip = _skip,
                Top = _take,
                IncludeDeleted = _includeDeleted,
                IncludeTotalCount = _includeTotalCount
            };
            if (filters.Length > 0)
                description.Filter = item =>
                {
                    var value = MobileServiceSerializer.Deserialize<T>(item);
                    return filters.All(f => f(value));
                };
            foreach (var order in _ordering)
            {
                var key = order.Item1;
                description.Ordering.Add(new OrderByNode(item => key(MobileServiceSerializer.Deserialize<T>(item)), order.Item2));
            }
            return description;
        }
    }

    internal sealed class QueryResultEnumerable<T> : IQueryResultEnumerable<T>
    {
        readonly List<T> _items;

        public QueryResultEnumerable(List<T> items, long totalCount)
        {
            _items = items;
            TotalCount = totalCount;
        }

        public long TotalCount { get; private set; }

        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
