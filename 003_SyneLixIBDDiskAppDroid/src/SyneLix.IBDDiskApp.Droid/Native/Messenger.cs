using System;
using Android.App;
using Plugin.CurrentActivity;
using SyneLix.IBDDiskApp.Contracts.Native;

namespace SyneLix.IBDDiskApp.Droid.Native
{
    public class Messenger : IMessenger
    {
        Dialog spinner;

        public void ShowMessage(string title, string message, string positiveButtonText, EventHandler onPositive = null)
        {
            new AlertDialog.Builder(CrossCurrentActivity.Current.Activity)
                .SetTitle(title)
                .SetMessage(message)
                .SetCancelable(false)
                .SetPositiveButton(positiveButtonText, (sender, e) => onPositive?.Invoke(sender, e))
                .Show();
        }

        public void ShowSpinner()
        {
            spinner = new Dialog(CrossCurrentActivity.Current.Activity);
            spinner.SetCancelable(false);
            spinner.Show();
        }

        public void HideSpinner()
        {
            spinner?.Dismiss();
            spinner = null;
        }

        public void ShowNotificationAlert(string message, string buttonText, string title)
        {
            ShowMessage(title, message, buttonText);
        }
    }
}
