namespace SyneLix.IBDDiskApp.Droid.Helpers
{
    /// <summary>
    /// Callbacks from a step fragment to the activity that hosts it.
    /// </summary>
    public interface FragmentActions
    {
        /// <summary>
        /// The flags default to false, so callers pass only the ones that apply.
        /// </summary>
        void MoveToFragment(int postion, bool isInitial = false, bool isLast = false);

        void TakeAction(int actionID);

        void HideSoftKeyboard();

        string GetPin();
    }
}
