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
        public interface ICustomAlertDialog
        {
            void OnDontSave();
            void OnContinueSave();
        }

        bool mShowTitle;
        string mTitle;
        string mMessage;
        string mNegativeButtonText;
        string mPositiveButtonText;
        bool mIsSingleButton;

        private ICustomAlertDialog mListener;

        public static CustomAlertDialog NewInstance(bool showTitle, string title, string message, string negativeButtonText, string positiveButtonText, bool isSingleButton)
        {
            var frag = new CustomAlertDialog
            {
                mShowTitle = showTitle,
                mTitle = title,
                mMessage = message,
                mNegativeButtonText = negativeButtonText,
                mPositiveButtonText = positiveButtonText,
                mIsSingleButton = isSingleButton
            };
            return frag;
        }

        public void SetListner(ICustomAlertDialog listener)
        {
            mListener = listener;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.alert_dialog, container, false);

            this.Dialog.SetCanceledOnTouchOutside(false);

            TextView tvTitle = view.FindViewById<TextView>(Resource.Id.alertTitle);
            TextView tvMessage = view.FindViewById<TextView>(Resource.Id.alertText);
            Button buttonCancel = view.FindViewById<Button>(Resource.Id.buttonCancel);
            Button buttonContinue = view.FindViewById<Button>(Resource.Id.buttonContinue);

            tvTitle.Text = mTitle;
            tvTitle.Visibility = mShowTitle ? ViewStates.Visible : ViewStates.Gone;
            tvMessage.Text = mMessage;

            // single button mode: the only button is the positive one.
            buttonCancel.Text = mNegativeButtonText;
            buttonCancel.Visibility = mIsSingleButton ? ViewStates.Gone : ViewStates.Visible;
            buttonContinue.Text = mPositiveButtonText;

            buttonCancel.Click += (s, e) =>
            {
                Dismiss();
                mListener.OnDontSave();
            };
            buttonContinue.Click += (s, e) =>
            {
                Dismiss();
                mListener.OnContinueSave();
            };

            return view;
        }
    }
}
