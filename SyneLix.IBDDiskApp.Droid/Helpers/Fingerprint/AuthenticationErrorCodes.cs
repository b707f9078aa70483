namespace SyneLix.IBDDiskApp.Droid.Helpers.Fingerprint
{
    /// <summary>
    /// Error codes of a fingerprint authentication (FingerprintManager.FINGERPRINT_ERROR_*).
    /// </summary>
    public enum AuthenticationErrorCodes
    {
        /// <summary>
        /// These values must equal the platform ids, because ToErrorCode casts the raw int. Any
        /// other id becomes Unexpected.
        /// </summary>
        ErrorHwUnavailable = 1,
        ErrorUnableToProcess = 2,
        ErrorTimeout = 3,
        ErrorNoSpace = 4,
        ErrorCanceled = 5,
        ErrorLockout = 7,
        Unexpected = 8
    }
}
