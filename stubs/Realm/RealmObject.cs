// Stand-in for Realm 3 (Realm .NET), written from the app's callers, not the real library.
// Base class of the woven entities. Unmanaged, the woven properties use their own fields;
// once added to a Realm (IsManaged) they read and write the row through the accessors below.

using System;
using System.ComponentModel;

namespace Realms
{
    public class RealmObject : INotifyPropertyChanged
    {
        private RealmStore _store;
        private EntityInfo _info;
        private object _key;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>True once the object is bound to a row (public as in Realm).</summary>
        public bool IsManaged => _store != null;

        internal RealmStore Store => _store;

        internal EntityInfo Info => _info;

        internal object Key => _key;

        internal void Bind(RealmStore store, EntityInfo info, object key)
        {
            _store = store;
            _info = info;
            _key = key;
        }

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected string GetStringValue(string propertyName)
        {
            return (string)Get(propertyName);
        }

        protected void SetStringValue(string propertyName, string value)
        {
            Set(propertyName, value);
        }

        /// <summary>The primary-key setter: the key of a managed object cannot change.</summary>
        protected void SetStringValueUnique(string propertyName, string value)
        {
            _store.CheckInWrite();
            if (!Equals(Get(propertyName), value))
            {
                throw new InvalidOperationException("Once set, the primary key of a managed object cannot be changed.");
            }
        }

        protected bool GetBooleanValue(string propertyName)
        {
            return Get(propertyName) is bool value && value;
        }

        protected void SetBooleanValue(string propertyName, bool value)
        {
            Set(propertyName, value);
        }

        protected DateTimeOffset GetDateTimeOffsetValue(string propertyName)
        {
            return Get(propertyName) is DateTimeOffset value ? value : default(DateTimeOffset);
        }

        // Realm keeps dates in UTC and gives them back with a zero offset.
        protected void SetDateTimeOffsetValue(string propertyName, DateTimeOffset value)
        {
            Set(propertyName, value.ToUniversalTime());
        }

        protected DateTimeOffset? GetNullableDateTimeOffsetValue(string propertyName)
        {
            return Get(propertyName) is DateTimeOffset value ? value : (DateTimeOffset?)null;
        }

        protected void SetNullableDateTimeOffsetValue(string propertyName, DateTimeOffset? value)
        {
            Set(propertyName, value?.ToUniversalTime());
        }

        /// <summary>Integers are stored as long (Realm returns a RealmInteger; the callers cast it to int).</summary>
        protected T GetRealmIntegerValue<T>(string propertyName)
            where T : struct, IConvertible
        {
            return Get(propertyName) is long value ? (T)Convert.ChangeType(value, typeof(T)) : default(T);
        }

        protected void SetRealmIntegerValue<T>(string propertyName, T value)
            where T : struct, IConvertible
        {
            Set(propertyName, value.ToInt64(null));
        }

        private object Get(string propertyName)
        {
            return _store.GetValue(_info, _key, propertyName);
        }

        private void Set(string propertyName, object value)
        {
            _store.SetValue(_info, _key, propertyName, value);
        }
    }
}
