namespace SyneLix.IBDDiskApp.Droid.Helpers.Fingerprint
{
    /// <summary>
    /// Help codes of a fingerprint authentication (FingerprintManager.FINGERPRINT_ACQUIRED_*).
    /// </summary>
    public enum AuthenticationHelpCodes
    {
        /// <summary>
        /// These values must equal the platform ids, because ToHelpCode casts the raw int. Any
        /// other id becomes Unexpected.
        /// </summary>
        AcquiredGood = 0,
        AcquiredPartial = 1,
        AcquiredInsufficient = 2,
        AcquiredImagerDirty = 3,
        AcquiredTooSlow = 4,
        AcquiredTooFast = 5,
        Unexpected = 6
    }
}
