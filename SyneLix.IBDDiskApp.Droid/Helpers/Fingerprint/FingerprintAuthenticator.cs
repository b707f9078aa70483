/*
 * Wraps the compat fingerprint manager. StartAuthentication checks for a sensor and enrolled
 * fingers, then starts a listen tied to a fresh cancellation signal, and a nested callback
 * translates the manager's results into the caller's callback interface. The owner keeps only the
 * signal of the current listen. Each callback object holds the signal it was created with and
 * ignores events once the owner has moved to another signal or to none. Success and errors end a
 * listen and clear the signal, while a failed match or a help message leaves it running.
 */
using System;
using Android.Content;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Support.V4.OS;

namespace SyneLix.IBDDiskApp.Droid.Helpers.Fingerprint
{
    /// <summary>
    /// Listens for a fingerprint on the device sensor and reports the outcome to its callbacks.
    /// </summary>
    public sealed class FingerprintAuthenticator
    {
        /// <summary>
        /// Outcome of an authentication.
        /// </summary>
        public interface IFingerprintAuthenticatorCallbacks
        {
            void FingerprintNotSupported();

            void FingerprintsNotEnrolled();

            void AuthenticationSucceded();

            void FingerprintNotRecognized();

            void AuthenticationError(AuthenticationErrorCodes errorCode, string humanReadMessage);

            void AuthenticationHelp(AuthenticationHelpCodes helpCode, string humanReadMessage);
        }

        private readonly Context context;
        private readonly IFingerprintAuthenticatorCallbacks callbacks;
        private CancellationSignal cancellationSignal;

        public FingerprintAuthenticator(Context context, IFingerprintAuthenticatorCallbacks callbacks)
        {
            this.context = context;
            this.callbacks = callbacks;
        }

        /// <summary>
        /// Starts listening for a finger: reports "not supported" / "not enrolled" at once, or
        /// the result of the authentication when the finger is read.
        /// </summary>
        public void StartAuthentication()
        {
            var fingerprintManager = FingerprintManagerCompat.From(context);

            if (!fingerprintManager.IsHardwareDetected)
            {
                callbacks.FingerprintNotSupported();
                return;
            }

            if (!fingerprintManager.HasEnrolledFingerprints)
            {
                callbacks.FingerprintsNotEnrolled();
                return;
            }

            // Cancels any listen still running before the new signal replaces it, so late events
            // from that listen are treated as stale.
            StopAuthentication();
            cancellationSignal = new CancellationSignal();
            // Passes no crypto object, no flags and no handler. The callback gets this signal so
            // it can tell whether it still belongs to the current listen.
            fingerprintManager.Authenticate(null, 0, cancellationSignal, new FingerprintCallback(this, cancellationSignal), null);
        }

        /// <summary>
        /// Stops listening for a finger.
        /// </summary>
        public void StopAuthentication()
        {
            if (cancellationSignal != null)
            {
                if (!cancellationSignal.IsCanceled)
                {
                    cancellationSignal.Cancel();
                }
                // Cleared after cancelling so the old callback turns stale at once, even before
                // the manager reports the cancel.
                cancellationSignal = null;
            }
        }

        private static AuthenticationErrorCodes ToErrorCode(int errMsgId)
        {
            // Known ids pass through, and any other id, such as 6, becomes Unexpected; an id of 8
            // also gives Unexpected.
            return Enum.IsDefined(typeof(AuthenticationErrorCodes), errMsgId)
                ? (AuthenticationErrorCodes)errMsgId
                : AuthenticationErrorCodes.Unexpected;
        }

        private static AuthenticationHelpCodes ToHelpCode(int helpMsgId)
        {
            // Ids 0 to 5 pass through, and anything else, including 6, becomes Unexpected.
            return Enum.IsDefined(typeof(AuthenticationHelpCodes), helpMsgId)
                ? (AuthenticationHelpCodes)helpMsgId
                : AuthenticationHelpCodes.Unexpected;
        }

        /// <summary>
        /// Maps the fingerprint manager's callbacks to the authenticator's callbacks.
        /// </summary>
        private class FingerprintCallback : FingerprintManagerCompat.AuthenticationCallback
        {
            private readonly FingerprintAuthenticator owner;
            private readonly CancellationSignal signal;

            public FingerprintCallback(FingerprintAuthenticator owner, CancellationSignal signal)
            {
                this.owner = owner;
                this.signal = signal;
            }

            private bool IsStale
            {
                // True once StopAuthentication or a newer StartAuthentication has cleared or
                // replaced the signal this callback was built with.
                get { return owner.cancellationSignal != signal; }
            }

            public override void OnAuthenticationSucceeded(FingerprintManagerCompat.AuthenticationResult result)
            {
                if (IsStale)
                {
                    return;
                }
                // The listen has ended, so the signal is dropped before reporting, and a later
                // StopAuthentication then has nothing to cancel.
                owner.cancellationSignal = null;
                owner.callbacks.AuthenticationSucceded();
            }

            public override void OnAuthenticationFailed()
            {
                if (IsStale)
                {
                    return;
                }
                // A finger that does not match keeps the listen running, so the signal stays in
                // place for further tries.
                owner.callbacks.FingerprintNotRecognized();
            }

            public override void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString)
            {
                // a cancel asked by StopAuthentication is not an error for the caller
                if (IsStale)
                {
                    return;
                }
                // Errors also end the listen; a null message is passed on as an empty string.
                owner.cancellationSignal = null;
                owner.callbacks.AuthenticationError(ToErrorCode(errMsgId), errString == null ? string.Empty : errString.ToString());
            }

            public override void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString)
            {
                if (IsStale)
                {
                    return;
                }
                // Help messages, such as a partial or dirty sensor read, do not end the listen.
                owner.callbacks.AuthenticationHelp(ToHelpCode(helpMsgId), helpString == null ? string.Empty : helpString.ToString());
            }
        }
    }
}
