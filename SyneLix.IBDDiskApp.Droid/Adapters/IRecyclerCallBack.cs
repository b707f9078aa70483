namespace SyneLix.IBDDiskApp.Droid.Adapters
{
    /// <summary>
    /// Callbacks of the history list: selection for the comparison and removal of an assessment.
    /// </summary>
    public interface IRecyclerCallBack
    {
        /// <summary>
        /// Empty slots are passed as -1; isVisible is true when two or more slots are set.
        /// </summary>
        void VisibleCompareButton(int position1, int position2, int position3, bool isVisible);

        void DeleteItem(int position);
    }
}
