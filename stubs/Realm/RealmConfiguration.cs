// Stand-in for Realm 3 (Realm .NET), written from the app's callers, not the real library.
// NOTE: the encryption key is taken and NOT applied: the data file is plain JSON.

using System;
using System.IO;

namespace Realms
{
    public abstract class RealmConfigurationBase
    {
        private string _path;

        protected RealmConfigurationBase(string optionalPath)
        {
            _path = optionalPath;
        }

        /// <summary>
        /// The data file. Unless set, "default.realm" in the app's files folder, computed each time it is
        /// read, so a later change of HOME is honoured. A relative path is taken inside that folder.
        /// On Xamarin.Android that folder is GetFolderPath(SpecialFolder.Personal); on .NET for Linux,
        /// Personal means HOME/Documents (and "" when missing), so HOME itself is used here: the device
        /// stand-in points HOME at DATA_FOLDER/files.
        /// </summary>
        public string DatabasePath
        {
            get
            {
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.DoNotVerify);
                return Path.Combine(folder, _path ?? "default.realm");
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>Kept but not applied (see the note at the top of this file).</summary>
        public byte[] EncryptionKey { get; set; }
    }

    public class RealmConfiguration : RealmConfigurationBase
    {
        public RealmConfiguration(string optionalPath = null)
            : base(optionalPath)
        {
        }

        public static RealmConfiguration DefaultConfiguration { get; set; } = new RealmConfiguration();
    }
}
