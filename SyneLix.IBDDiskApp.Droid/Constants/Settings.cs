namespace SyneLix.IBDDiskApp.Droid.Constants
{
    /// <summary>
    /// Options of the settings list.
    /// </summary>
    public enum Settings
    {
        /// <summary>
        /// Values count from 0 in this order, so reordering changes the int value of each option.
        /// </summary>
        TermsOfUse,
        Privacy,
        PrivacyPolicy,
        AboutTheApp,
        HowToUse,
        HowToShare,
        AddReminder,
        BackUpData,
        ExportCSV
    }
}
