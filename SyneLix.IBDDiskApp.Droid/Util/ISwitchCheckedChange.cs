using Android.Widget;

namespace SyneLix.IBDDiskApp.Droid.Util
{
    /// <summary>
    /// Checked change listener of CustomSwitch.
    /// </summary>
    public interface ISwitchCheckedChange
    {
        /// <summary>
        /// isChecked is the state buttonView has after the change.
        /// </summary>
        void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
    }
}
