// Stand-in for Realm 3 (Realm .NET), written from the app's callers, not the real library.

using System;

namespace Realms
{
    /// <summary>A write transaction: Commit writes the file; Dispose without Commit rolls the changes back.</summary>
    public sealed class Transaction : IDisposable
    {
        private RealmStore _store;

        internal Transaction(RealmStore store)
        {
            _store = store;
        }

        public void Commit()
        {
            var store = _store ?? throw new InvalidOperationException("The transaction has already been committed or disposed.");
            _store = null;
            store.Commit();
        }

        public void Dispose()
        {
            var store = _store;
            _store = null;
            store?.Rollback();
        }
    }
}
