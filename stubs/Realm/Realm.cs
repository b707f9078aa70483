// Stand-in for Realm 3 (Realm .NET), written from the app's callers, not the real library.
// A Realm instance opens the store of its configuration's path (see RealmStore.cs); instances on
// the same path share it. The encryption key of the configuration is taken and NOT applied.

using System;
using System.Collections.Generic;
using System.Linq;

namespace Realms
{
    public sealed class Realm
    {
        private readonly RealmStore _store;

        private Realm(RealmStore store)
        {
            _store = store;
        }

        public static Realm GetInstance(RealmConfigurationBase config = null)
        {
            config = config ?? RealmConfiguration.DefaultConfiguration;
            return new Realm(RealmStore.Open(config.DatabasePath));
        }

        public Transaction BeginWrite()
        {
            _store.BeginWrite();
            return new Transaction(_store);
        }

        /// <summary>Every object of type T, one managed object per row, read when enumerated.</summary>
        public IQueryable<T> All<T>()
            where T : RealmObject
        {
            return Enumerate<T>(EntityInfo.Of(typeof(T))).AsQueryable();
        }

        /// <summary>
        /// Adds obj to the Realm, binding it to the row of its primary key. With update an existing row
        /// is overwritten (upsert); without, an existing key throws.
        /// </summary>
        public T Add<T>(T obj, bool update = false)
            where T : RealmObject
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (obj.IsManaged)
            {
                if (obj.Store == _store)
                {
                    return obj;
                }
                throw new InvalidOperationException("The object is already managed by another Realm.");
            }

            var info = EntityInfo.Of(obj.GetType());
            _store.CheckInWrite();
            if (!info.Helper.TryGetPrimaryKeyValue(obj, out var key))
            {
                throw new NotSupportedException($"{info.Table}: objects without a primary key are not supported by this stand-in.");
            }

            key = key is string || key == null ? key : Convert.ToInt64(key);
            _store.AddRow(info, key, update);
            obj.Bind(_store, info, key);
            info.Helper.CopyToRealm(obj, update, false);
            return obj;
        }

        public void Remove(RealmObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (obj.Store != _store)
            {
                throw new ArgumentException("The object is not managed by this Realm.", nameof(obj));
            }

            _store.RemoveRow(obj.Info, obj.Key);
        }

        public void RemoveAll<T>()
            where T : RealmObject
        {
            _store.RemoveAll(EntityInfo.Of(typeof(T)));
        }

        private IEnumerable<T> Enumerate<T>(EntityInfo info)
            where T : RealmObject
        {
            foreach (var key in _store.Keys(info))
            {
                var obj = (T)info.Helper.CreateInstance();
                obj.Bind(_store, info, key);
                yield return obj;
            }
        }
    }
}
