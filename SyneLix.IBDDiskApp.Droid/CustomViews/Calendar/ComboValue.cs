using Android.Runtime;

namespace SyneLix.IBDDiskApp.Droid.CustomViews.Calendar
{
    /// <summary>
    /// Item of a spinner: the text shown and the value it stands for.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ComboValue
    {
        public string Title { get; set; }
        public int Value { get; set; }

        /// <summary>
        /// Adapters that render items by ToString show Title; Value is never shown.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}
