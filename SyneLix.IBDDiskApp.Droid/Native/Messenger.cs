/*
 * Shows the app's dialogs on whichever activity CrossCurrentActivity reports as current: plain
 * messages, a blocking spinner and the reminder alert. The reminder alert's buttons run
 * HomeViewModel's repeat or snooze logic. After a successful repeat save, the reminder time in the
 * preferences is reset from the stored next assessment date.
 */
using System;
using Android.App;
using MvvmCross.Platform;
using Plugin.CurrentActivity;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Droid.Native
{
    public class Messenger : IMessenger
    {
        /// <summary>
        /// The spinner currently shown. HideSpinner dismisses it and clears this field.
        /// </summary>
        Dialog spinner;

        public void ShowMessage(string title, string message, string positiveButtonText, EventHandler onPositive = null)
        {
            // The dialog can't be cancelled, so it closes only through its single button.
            // onPositive may be null.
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

        // The reminder alert on Home: OK rolls the reminder on by its repeat period, Snooze reminds again after the snooze time.
        public void ShowNotificationAlert(string message, string buttonText, string title)
        {
            Activity activity = CrossCurrentActivity.Current.Activity;
            // One view model instance is built for this alert and used by both buttons.
            HomeViewModel home = Mvx.IocConstruct<HomeViewModel>();
            new AlertDialog.Builder(activity)
                .SetTitle(title)
                .SetMessage(message)
                .SetCancelable(false)
                .SetPositiveButton(buttonText, async (sender, e) =>
                {
                    // When SaveRepeatDates reports failure, the reminder time in the preferences
                    // is left as it was.
                    if (await home.SaveRepeatDates())
                    {
                        // the reminder time kept in the preferences too, as the reminder screen keeps it
                        DateTimeOffset? next = Mvx.Resolve<ILocalDatabaseContext>().UserInfoRepository.Get()?.NextAssessmentDate;
                        // If there is no user info or no next date, the stored reminder time stays
                        // unchanged.
                        if (next.HasValue)
                            HelperMethods.SetNotificatoionTime(activity, next.Value.ToUnixTimeMilliseconds());
                    }
                })
                .SetNegativeButton(activity.Resources.GetString(Resource.String.Snooze), async (sender, e) => await home.SnoozeReminder())
                .Show();
        }
    }
}
