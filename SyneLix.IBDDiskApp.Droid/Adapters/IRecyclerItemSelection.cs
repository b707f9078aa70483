namespace SyneLix.IBDDiskApp.Droid.Adapters
{
    /// <summary>
    /// Callback of a recycler row action (the remove button of a patient row).
    /// </summary>
    public interface IRecyclerItemSelection
    {
        /// <summary>
        /// position is the list index of the row whose remove button was tapped.
        /// </summary>
        void OnItemSelected(int position);
    }
}
