using Android.Runtime;

namespace SyneLix.IBDDiskApp.Droid.Constants
{
    /// <summary>
    /// One row of the settings list.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ProfileSettings
    {
        public int ProfileList { get; set; }
        public string ProfileOptions { get; set; }
        /// <summary>
        /// Like the other properties, it keeps its default (false) until set.
        /// </summary>
        public bool ProfileCheckbox { get; set; }
    }
}
