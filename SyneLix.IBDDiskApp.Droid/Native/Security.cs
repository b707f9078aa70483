/*
 * Supplies the database encryption key. The key is generated and stored once, so later calls
 * return the same bytes.
 */
using System;
using System.Security.Cryptography;
using Android.Content;
using SyneLix.IBDDiskApp.Contracts.Native;

namespace SyneLix.IBDDiskApp.Droid.Native
{
    public class Security : ISecurity
    {
        const string KeyName = "database_key";
        readonly Context context;

        public Security(Context context)
        {
            this.context = context;
        }

        // The Realm key: 64 random bytes, made on first use and kept in the app's private preferences.
        public byte[] GetDatabaseKey()
        {
            var preferences = context.GetSharedPreferences("security", FileCreationMode.Private);
            var key = preferences.GetString(KeyName, null);
            // A missing entry means first use. The key is generated at that point, and Commit
            // writes it synchronously before it is returned.
            if (key == null)
            {
                key = Convert.ToBase64String(RandomNumberGenerator.GetBytes(64));
                preferences.Edit().PutString(KeyName, key).Commit();
            }
            // The key is kept as Base64 because shared preferences hold strings, and decoding
            // gives back the 64 stored bytes.
            return Convert.FromBase64String(key);
        }
    }
}
