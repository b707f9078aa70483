namespace SyneLix.IBDDiskApp.Droid.Utils
{
    /// <summary>
    /// Click on the "view more / view less" span of an ExpandableTextView.
    /// </summary>
    public interface IExpandableListner
    {
        /// <summary>
        /// No view or state is passed; the listener keeps whatever it needs.
        /// </summary>
        void OnClick();
    }
}
