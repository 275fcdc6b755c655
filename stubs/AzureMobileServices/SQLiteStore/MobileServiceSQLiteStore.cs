// Stand-in for the Azure Mobile Services SQLite offline store (MobileServiceSQLiteStore), on sqlite-net-pcl.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Query;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;

namespace Microsoft.WindowsAzure.MobileServices.SQLiteStore
{
    /// <summary>
    /// Keeps each defined table as a SQLite table of rows (id, json, updatedAt, deleted): the whole item is the JSON,
    /// the other columns copy its system properties. Queries are worked out over the items read back.
    /// </summary>
    public class MobileServiceSQLiteStore : IMobileServiceLocalStore, IDisposable
    {
        readonly string _fileName;
        readonly HashSet<string> _tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            MobileServiceSyncContext.OperationsTable,
            MobileServiceSyncContext.PullStateTable
        };
        SQLiteConnection _connection;

        public MobileServiceSQLiteStore(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
            _fileName = fileName;
        }

        /// <summary>
        /// Defines the table of the item type (its DataContract Name, else its type name); call before InitializeAsync.
        /// </summary>
        public void DefineTable<T>()
        {
            if (_connection != null)
                throw new InvalidOperationException("Tables must be defined before the store is initialized.");
            _tables.Add(MobileServiceSerializer.GetTableName(typeof(T)));
        }

        public virtual Task InitializeAsync()
        {
            var connection = new SQLiteConnection(_fileName, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
            lock (connection)
            {
                foreach (var table in _tables)
                    connection.Execute("CREATE TABLE IF NOT EXISTS " + Quote(table) + " (id TEXT PRIMARY KEY NOT NULL, json TEXT NOT NULL, updatedAt TEXT, deleted INTEGER NOT NULL DEFAULT 0)");
            }
            _connection = connection;
            return Task.CompletedTask;
        }

        public virtual Task<JToken> ReadAsync(MobileServiceTableQueryDescription query)
        {
            return Task.FromResult(query.Evaluate(ReadAll(query.TableName)));
        }

        public virtual Task<JObject> LookupAsync(string tableName, string id)
        {
            string json;
            lock (Connection)
                json = Connection.QueryScalars<string>("SELECT json FROM " + Table(tableName) + " WHERE id = ?", id).FirstOrDefault();
            return Task.FromResult(json == null ? null : JObject.Parse(json));
        }

        /// <summary>
        /// Each item is merged into the stored item with the same id, or added. The whole item is kept as JSON, so no
        /// property is ever missing a column (ignoreMissingColumns changes nothing).
        /// </summary>
        public virtual Task UpsertAsync(string tableName, IEnumerable<JObject> items, bool ignoreMissingColumns)
        {
            string table = Table(tableName);
            lock (Connection)
            {
                Connection.RunInTransaction(() =>
                {
                    foreach (var item in items)
                    {
                        string id = item.Value<string>(MobileServiceSerializer.IdName);
                        if (string.IsNullOrEmpty(id))
                            throw new ArgumentException("An item to store has no id.", nameof(items));
                        string stored = Connection.QueryScalars<string>("SELECT json FROM " + table + " WHERE id = ?", id).FirstOrDefault();
                        var merged = stored == null ? item : JObject.Parse(stored);
                        if (stored != null)
                            merged.Merge(item, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                        var updatedAt = merged.Value<DateTime?>(MobileServiceSerializer.UpdatedAtName);
                        Connection.Execute("INSERT OR REPLACE INTO " + table + " (id, json, updatedAt, deleted) VALUES (?, ?, ?, ?)",
                            id, merged.ToString(Formatting.None), updatedAt?.ToUniversalTime().ToString("o"),
                            merged.Value<bool?>(MobileServiceSerializer.DeletedName) == true ? 1 : 0);
                    }
                });
            }
            return Task.CompletedTask;
        }

        public virtual Task DeleteAsync(string tableName, IEnumerable<string> ids)
        {
            string table = Table(tableName);
            lock (Connection)
            {
                Connection.RunInTransaction(() =>
                {
                    foreach (var id in ids)
                        Connection.Execute("DELETE FROM " + table + " WHERE id = ?", id);
                });
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Deletes the items the query returns.
        /// </summary>
        public virtual Task DeleteAsync(MobileServiceTableQueryDescription query)
        {
            var found = query.Evaluate(ReadAll(query.TableName));
            var items = found as JArray ?? (JArray)found["results"];
            return DeleteAsync(query.TableName, items.Select(i => i.Value<string>(MobileServiceSerializer.IdName)).ToList());
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        SQLiteConnection Connection
        {
            get
            {
                if (_connection == null)
                    throw new InvalidOperationException("The store has not been initialized.");
                return _connection;
            }
        }

        List<JObject> ReadAll(string tableName)
        {
            string table = Table(tableName);
            lock (Connection)
                return Connection.QueryScalars<string>("SELECT json FROM " + table).Select(JObject.Parse).ToList();
        }

        string Table(string tableName)
        {
            if (!_tables.Contains(tableName))
                throw new InvalidOperationException(string.Format("Table '{0}' is not defined.", tableName));
            return Quote(tableName);
        }

        static string Quote(string tableName)
        {
            return "\"" + tableName.Replace("\"", "\"\"") + "\"";
        }
    }
}
