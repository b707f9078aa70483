// Stand-in for Realm 3 (Realm .NET), written from the app's callers, not the real library.
// The storage behind it: one JSON file per database path, held in memory once per path and
// shared by every Realm instance on that path. It is reloaded when the file changed or vanished
// since this store last read or wrote it (deleting the data folder empties the database).
// A write transaction snapshots the tables; Commit writes the file, roll-back restores the snapshot.
// NOTE: the encryption key of the configuration is taken and NOT applied: the file is plain JSON.
//
// File layout: { "<entity class name>": [ { "<property>": value, ... }, ... ], ... } where a value
// is a string, a bool, an integer (long), null, or { "DateTimeOffset": "<round-trip \"o\" text>" }.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Realms.Weaving;

namespace Realms
{
    /// <summary>What the store needs to know about an entity class: table, primary key, woven helper.</summary>
    internal sealed class EntityInfo
    {
        private static readonly Dictionary<Type, EntityInfo> Cache = new Dictionary<Type, EntityInfo>();

        private EntityInfo(Type type)
        {
            var woven = type.GetCustomAttribute<WovenAttribute>()
                ?? throw new InvalidOperationException($"{type.FullName} has no [Woven] attribute.");
            Helper = (IRealmObjectHelper)Activator.CreateInstance(woven.HelperType, nonPublic: true);
            Table = type.Name;
            // Realm itself accepts classes without a primary key. This store needs one to find
            // rows.
            PrimaryKey = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.IsDefined(typeof(PrimaryKeyAttribute), true))?.Name
                ?? throw new NotSupportedException($"{type.FullName} has no [PrimaryKey] property (not supported by this stand-in).");
        }

        public IRealmObjectHelper Helper { get; }

        public string Table { get; }

        public string PrimaryKey { get; }

        public static EntityInfo Of(Type type)
        {
            lock (Cache)
            {
                if (!Cache.TryGetValue(type, out var info))
                {
                    info = new EntityInfo(type);
                    Cache[type] = info;
                }
                return info;
            }
        }
    }

    internal sealed class RealmStore
    {
        private static readonly Dictionary<string, RealmStore> Stores = new Dictionary<string, RealmStore>();

        private readonly string _path;
        private readonly object _sync = new object();
        private readonly SemaphoreSlim _writeGate = new SemaphoreSlim(1, 1);
        private Dictionary<string, List<Dictionary<string, object>>> _tables = NewTables();
        private Dictionary<string, List<Dictionary<string, object>>> _snapshot;
        private string _fileStamp; // state of the file when last read or written; null = never
        private int _writerThread; // managed thread id of the open write transaction, 0 = none

        private RealmStore(string path)
        {
            _path = path;
        }

        public static RealmStore Open(string path)
        {
            var fullPath = Path.GetFullPath(path);
            RealmStore store;
            lock (Stores)
            {
                if (!Stores.TryGetValue(fullPath, out store))
                {
                    store = new RealmStore(fullPath);
                    Stores[fullPath] = store;
                }
            }

            lock (store._sync)
            {
                store.Refresh();
                if (!File.Exists(fullPath) && store._writerThread == 0)
                {
                    store.WriteFile(); // as Realm, opening creates the file (and its folder)
                }
            }
            return store;
        }

        // ---- transactions ----

        public void BeginWrite()
        {
            if (_writerThread == Environment.CurrentManagedThreadId)
            {
                throw new InvalidOperationException("The Realm is already in a write transaction.");
            }

            _writeGate.Wait();
            lock (_sync)
            {
                Refresh();
                _snapshot = Copy(_tables);
                _writerThread = Environment.CurrentManagedThreadId;
            }
        }

        public void Commit()
        {
            lock (_sync)
            {
                try
                {
                    WriteFile();
                }
                catch
                {
                    _tables = _snapshot;
                    throw;
                }
                finally
                {
                    EndWrite();
                }
            }
        }

        public void Rollback()
        {
            lock (_sync)
            {
                _tables = _snapshot;
                EndWrite();
            }
        }

        public void CheckInWrite()
        {
            if (_writerThread != Environment.CurrentManagedThreadId)
            {
                throw new InvalidOperationException("Cannot modify managed objects outside of a write transaction.");
            }
        }

        private void EndWrite()
        {
            _snapshot = null;
            _writerThread = 0;
            _writeGate.Release();
        }

        // ---- rows ----

        /// <summary>The primary keys of the rows of a table, in insertion order.</summary>
        public List<object> Keys(EntityInfo info)
        {
            lock (_sync)
            {
                Refresh();
                return Table(info.Table).Select(row => row.TryGetValue(info.PrimaryKey, out var key) ? key : null).ToList();
            }
        }

        /// <summary>Creates the row with this key; returns false if it existed and update is set.</summary>
        public bool AddRow(EntityInfo info, object key, bool update)
        {
            lock (_sync)
            {
                CheckInWrite();
                if (Find(info, key) != null)
                {
                    if (!update)
                    {
                        throw new InvalidOperationException($"A {info.Table} with the primary key '{key}' already exists.");
                    }
                    return false;
                }

                Table(info.Table).Add(new Dictionary<string, object> { [info.PrimaryKey] = key });
                return true;
            }
        }

        public void RemoveRow(EntityInfo info, object key)
        {
            lock (_sync)
            {
                CheckInWrite();
                Table(info.Table).Remove(Row(info, key));
            }
        }

        public void RemoveAll(EntityInfo info)
        {
            lock (_sync)
            {
                CheckInWrite();
                Table(info.Table).Clear();
            }
        }

        public object GetValue(EntityInfo info, object key, string property)
        {
            lock (_sync)
            {
                return Row(info, key).TryGetValue(property, out var value) ? value : null;
            }
        }

        public void SetValue(EntityInfo info, object key, string property, object value)
        {
            lock (_sync)
            {
                CheckInWrite();
                Row(info, key)[property] = value;
            }
        }

        private List<Dictionary<string, object>> Table(string name)
        {
            if (!_tables.TryGetValue(name, out var table))
            {
                table = new List<Dictionary<string, object>>();
                _tables[name] = table;
            }
            return table;
        }

        private Dictionary<string, object> Find(EntityInfo info, object key)
        {
            return Table(info.Table).FirstOrDefault(row => row.TryGetValue(info.PrimaryKey, out var k) && Equals(k, key));
        }

        private Dictionary<string, object> Row(EntityInfo info, object key)
        {
            return Find(info, key)
                ?? throw new InvalidOperationException($"This {info.Table} has been removed from the Realm.");
        }

        private static Dictionary<string, List<Dictionary<string, object>>> NewTables()
        {
            return new Dictionary<string, List<Dictionary<string, object>>>();
        }

        private static Dictionary<string, List<Dictionary<string, object>>> Copy(Dictionary<string, List<Dictionary<string, object>>> tables)
        {
            // the values (string, bool, long, DateTimeOffset) are immutable: copying the rows is enough
            return tables.ToDictionary(
                t => t.Key,
                t => t.Value.Select(row => new Dictionary<string, object>(row)).ToList());
        }

        // ---- file ----

        private string Stamp()
        {
            var file = new FileInfo(_path);
            return file.Exists ? $"{file.LastWriteTimeUtc.Ticks}/{file.Length}" : "missing";
        }

        /// <summary>Reloads from the file if it changed or vanished since last read/written (not during a write).</summary>
        private void Refresh()
        {
            if (_writerThread != 0)
            {
                return;
            }

            var stamp = Stamp();
            if (stamp == _fileStamp)
            {
                return;
            }

            _tables = File.Exists(_path) ? ReadFile() : NewTables();
            _fileStamp = stamp;
        }

        private Dictionary<string, List<Dictionary<string, object>>> ReadFile()
        {
            JObject root;
            try
            {
                using (var text = File.OpenText(_path))
                using (var reader = new JsonTextReader(text) { DateParseHandling = DateParseHandling.None })
                {
                    root = JObject.Load(reader);
                }
            }
            catch (JsonException e)
            {
                throw new InvalidDataException($"The Realm file '{_path}' could not be read.", e);
            }

            var tables = NewTables();
            foreach (var table in root.Properties())
            {
                tables[table.Name] = table.Value.Children<JObject>()
                    .Select(row => row.Properties().ToDictionary(p => p.Name, p => FromJson(p.Value)))
                    .ToList();
            }
            return tables;
        }

        private void WriteFile()
        {
            var root = new JObject();
            foreach (var table in _tables)
            {
                root[table.Key] = new JArray(table.Value.Select(row =>
                    new JObject(row.Select(cell => new JProperty(cell.Key, ToJson(cell.Value))))));
            }

            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            var temp = _path + ".tmp";
            File.WriteAllText(temp, root.ToString(Formatting.Indented));
            File.Move(temp, _path, overwrite: true);
            _fileStamp = Stamp();
        }

        private static JToken ToJson(object value)
        {
            switch (value)
            {
                case null:
                    return JValue.CreateNull();
                case DateTimeOffset date:
                    return new JObject(new JProperty("DateTimeOffset", date.ToString("o", CultureInfo.InvariantCulture)));
                default:
                    return new JValue(value); // string, bool, long
            }
        }

        private static object FromJson(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Null:
                    return null;
                case JTokenType.String:
                    return (string)token;
                case JTokenType.Boolean:
                    return (bool)token;
                case JTokenType.Integer:
                    return (long)token;
                case JTokenType.Object when token["DateTimeOffset"] != null:
                    return DateTimeOffset.ParseExact((string)token["DateTimeOffset"], "o", CultureInfo.InvariantCulture);
                default:
                    throw new InvalidDataException($"Unexpected value {token} in a Realm file.");
            }
        }
    }
}
