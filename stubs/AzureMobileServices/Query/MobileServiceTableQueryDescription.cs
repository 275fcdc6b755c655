// Stand-in for the Azure Mobile Services query description: a table query over JSON items, as the local store reads it.

using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices.Query
{
    public sealed class MobileServiceTableQueryDescription
    {
        public MobileServiceTableQueryDescription(string tableName)
        {
            TableName = tableName;
            Ordering = new List<OrderByNode>();
        }

        public string TableName { get; private set; }

        /// <summary>
        /// Which items match; null matches all.
        /// </summary>
        public Func<JObject, bool> Filter { get; set; }

        public IList<OrderByNode> Ordering { get; private set; }

        public int? Skip { get; set; }

        public int? Top { get; set; }

        /// <summary>
        /// Without it, items whose "deleted" is true are left out.
        /// </summary>
        public bool IncludeDeleted { get; set; }

        public bool IncludeTotalCount { get; set; }

        /// <summary>
        /// Runs the query over the given items: a JSON array of the result, or {"results": [...], "count": n} with
        /// the number of matching items before Skip and Top when IncludeTotalCount is set.
        /// </summary>
        internal JToken Evaluate(IEnumerable<JObject> items)
        {
            var matching = items.Where(i => IncludeDeleted || i.Value<bool?>(MobileServiceSerializer.DeletedName) != true);
            if (Filter != null)
                matching = matching.Where(Filter);
            var list = matching.ToList();
            IEnumerable<JObject> result = list;
            if (Ordering.Count > 0)
            {
                IOrderedEnumerable<JObject> ordered = null;
                foreach (var node in Ordering)
                {
                    if (ordered == null)
                        ordered = node.Descending ? list.OrderByDescending(node.Key, Comparer<object>.Default) : list.OrderBy(node.Key, Comparer<object>.Default);
                    else
                        ordered = node.Descending ? ordered.ThenByDescending(node.Key, Comparer<object>.Default) : ordered.ThenBy(node.Key, Comparer<object>.Default);
                }
                result = ordered;
            }
            if (Skip.HasValue)
                result = result.Skip(Skip.Value);
            if (Top.HasValue)
                result = result.Take(Top.Value);
            var array = new JArray(result);
            if (!IncludeTotalCount)
                return array;
            return new JObject { ["results"] = array, ["count"] = list.Count };
        }
    }

    public sealed class OrderByNode
    {
        public OrderByNode(Func<JObject, object> key, bool descending)
        {
            Key = key;
            Descending = descending;
        }

        public Func<JObject, object> Key { get; private set; }

        public bool Descending { get; private set; }
    }
}
