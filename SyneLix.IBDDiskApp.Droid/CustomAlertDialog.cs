/*
 * Builds a one-button or two-button alert as a DialogFragment. NewInstance stores every text and
 * flag in the arguments. The caller then sets the listener with SetListner and shows the fragment,
 * and OnCreateView fills the layout from those arguments. Each button dismisses the dialog before
 * it reports to the listener.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace SyneLix.IBDDiskApp.Droid
{
    /// <summary>
    /// The app's alert: a message with one button, or a negative and a positive button.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class CustomAlertDialog : DialogFragment
    {
        /// <summary>
        /// The negative button calls OnDontSave and the positive button calls OnContinueSave.
        /// </summary>
        public interface ICustomAlertDialog
        {
            void OnDontSave();
            void OnContinueSave();
        }

        /// <summary>
        /// Held only in memory and never in the arguments, so set it after NewInstance and before
        /// showing the dialog.
        /// </summary>
        private ICustomAlertDialog mListener;

        // The texts go in the arguments, so that a dialog the system recreates shows them again.
        public static CustomAlertDialog NewInstance(bool showTitle, string title, string message, string negativeButtonText, string positiveButtonText, bool isSingleButton)
        {
            var bundle = new Bundle();
            bundle.PutBoolean("ShowTitle", showTitle);
            bundle.PutString("Title", title);
            bundle.PutString("Message", message);
            bundle.PutString("NegativeButtonText", negativeButtonText);
            bundle.PutString("PositiveButtonText", positiveButtonText);
            bundle.PutBoolean("IsSingleButton", isSingleButton);
            return new CustomAlertDialog { Arguments = bundle };
        }

        public void SetListner(ICustomAlertDialog listener)
        {
            mListener = listener;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Removes the window's own title bar; the layout's alertTitle view shows the title
            // instead.
            this.Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.alert_dialog, container, false);

            // Touching outside does not close the dialog, so it ends through a button or the back
            // key.
            this.Dialog.SetCanceledOnTouchOutside(false);

            TextView tvTitle = view.FindViewById<TextView>(Resource.Id.alertTitle);
            TextView tvMessage = view.FindViewById<TextView>(Resource.Id.alertText);
            Button buttonCancel = view.FindViewById<Button>(Resource.Id.buttonCancel);
            Button buttonContinue = view.FindViewById<Button>(Resource.Id.buttonContinue);

            tvTitle.Text = Arguments.GetString("Title");
            // A missing flag defaults to false, which hides the title.
            tvTitle.Visibility = Arguments.GetBoolean("ShowTitle", false) ? ViewStates.Visible : ViewStates.Gone;
            tvMessage.Text = Arguments.GetString("Message");

            // single button mode: the only button is the positive one.
            buttonCancel.Text = Arguments.GetString("NegativeButtonText");
            // IsSingleButton hides the negative button; its text is still set but never seen.
            buttonCancel.Visibility = Arguments.GetBoolean("IsSingleButton", false) ? ViewStates.Gone : ViewStates.Visible;
            buttonContinue.Text = Arguments.GetString("PositiveButtonText");

            // a recreated dialog has no listener: the button then only closes it.
            buttonCancel.Click += (s, e) =>
            {
                // Dismisses first, so the dialog is gone before the listener acts.
                Dismiss();
                mListener?.OnDontSave();
            };
            buttonContinue.Click += (s, e) =>
            {
                Dismiss();
                mListener?.OnContinueSave();
            };

            return view;
        }
    }
}
