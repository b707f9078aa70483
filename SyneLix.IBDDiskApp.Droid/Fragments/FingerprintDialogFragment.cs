/*
 * Shows a fingerprint prompt that cannot be dismissed with the back key or by tapping outside it,
 * and reports the scanner's results through callbacks. OnCreateDialog builds the authenticator,
 * with this fragment as its callback target, and then the alert dialog. Scanning starts in
 * OnResume and stops in OnPause, so it runs only while the dialog is in front. On a match, the
 * host PinActivity is told after a short delay; on failure, error or help, the message and an
 * error icon are shown and the dialog closes after a delay.
 */
using System;

using Android.OS;
using Android.Preferences;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Droid.Activities;
using SyneLix.IBDDiskApp.Droid.Helpers;
using SyneLix.IBDDiskApp.Droid.Helpers.Fingerprint;
using Android.Runtime;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
	[Preserve(AllMembers = true)]
	public class FingerprintDialogFragment : AppCompatDialogFragment, FingerprintAuthenticator.IFingerprintAuthenticatorCallbacks
	{
		private TextView _fingerprintStatus;
		private ImageView _imgFingerprintStatus;
		private Button _cancelButton;

		private FingerprintAuthenticator _fingerprintAuthenticator;

		/// <summary>
		/// Kept as a field so that the cancel button and the delayed callbacks can close the same
		/// dialog.
		/// </summary>
		AlertDialog dialog;

		public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// The authenticator is created before the view because the cancel handler and the
			// lifecycle methods all call it.
			_fingerprintAuthenticator = new FingerprintAuthenticator(Activity, this);

			var view = Activity.LayoutInflater.Inflate(Resource.Layout.Layout_Fragment_Fingerprint_Dialog, null);

			_fingerprintStatus = view.FindViewById<TextView>(Resource.Id.fingerprint_status);
			_imgFingerprintStatus = view.FindViewById<ImageView>(Resource.Id.imgFingerprintStatus);
			_imgFingerprintStatus.Visibility = ViewStates.Gone;
			_cancelButton = view.FindViewById<Button>(Resource.Id.cancel_button);

			_cancelButton.Click += (sender, args) =>
			{
				// Scanning is stopped before dismissing, so no more callbacks reach this fragment
				// after the user cancels.
				_fingerprintAuthenticator.StopAuthentication();
				dialog.Dismiss();
			};

			dialog = new AlertDialog.Builder(Activity)
			                        .SetCancelable(false)
			                        .SetView(view)
			                        .Create();
			dialog.Window.RequestFeature(WindowFeatures.NoTitle); // must be called before set content view
			dialog.SetCanceledOnTouchOutside(false);

			return dialog;
		}

		public override void OnResume()
		{
			base.OnResume();
			// Scanning restarts on each resume, so after being paused the prompt listens again.
			_fingerprintAuthenticator.StartAuthentication();
		}

		public override void OnPause()
		{
			base.OnPause();

			_fingerprintAuthenticator.StopAuthentication();
		}

		public void FingerprintNotSupported()
		{

		}

		public void FingerprintsNotEnrolled()
		{

		}

		public void AuthenticationSucceded()
		{

			_fingerprintStatus.Text = Activity.Resources.GetString(Resource.String.fingerprintSuccessful);
			_imgFingerprintStatus.SetImageResource(Resource.Drawable.press);
			_imgFingerprintStatus.Visibility = ViewStates.Visible;
			_fingerprintStatus.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.text_accent, Activity));

			// The 500 ms delay keeps the success text and icon on screen before the host
			// continues; the host must be a PinActivity or this cast throws.
			new Handler().PostDelayed(() =>
			{
				var pinActivity = (PinActivity)Activity;
				pinActivity.AuthenticationSuccessful();
				dialog.Dismiss();
			}, 500);  

		}

		public void FingerprintNotRecognized()
		{
			string msg = Activity.Resources.GetString (Resource.String.fingerprintUnrecognized);
			_imgFingerprintStatus.SetImageResource(Resource.Drawable.error_icon);
			_imgFingerprintStatus.Visibility = ViewStates.Visible;
			_fingerprintStatus.Text = msg;
			_fingerprintStatus.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.primary, Activity));

			// A failed match closes the dialog after 500 ms instead of leaving it open for another
			// try.
			new Handler().PostDelayed(() =>
			{
				dialog.Dismiss();
			}, 500);

		}


		public void AuthenticationError(AuthenticationErrorCodes errorCode, string humanReadMessage)
		{
			_imgFingerprintStatus.SetImageResource(Resource.Drawable.error_icon);
			_imgFingerprintStatus.Visibility = ViewStates.Visible;
			_fingerprintStatus.Text = humanReadMessage;
			_fingerprintStatus.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.primary, Activity));

			new Handler().PostDelayed(() =>
			{
				dialog.Dismiss();
			}, 500);

		}


		public void AuthenticationHelp(AuthenticationHelpCodes helpCode, string humanReadMessage)
		{
			_imgFingerprintStatus.SetImageResource(Resource.Drawable.error_icon);
			_imgFingerprintStatus.Visibility = ViewStates.Visible;
			_fingerprintStatus.Text = humanReadMessage;
			_fingerprintStatus.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.primary, Activity));


			// Help messages stay on screen for 1000 ms, twice as long as the error and failure
			// messages, before the dialog closes.
			new Handler().PostDelayed(() =>
			{
				dialog.Dismiss();
			}, 1000);

		}

	}

}
