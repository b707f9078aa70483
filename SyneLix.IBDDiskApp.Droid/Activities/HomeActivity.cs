/*
 * Runs the home screen, which shows one of three tabs whose fragments depend on the user type.
 * OnInflateView sets the layout, shows the tab-0 fragment, calls ViewModel.SetUserType, and may
 * show a notification alert built from intent extras before the base setup runs. Tab changes come
 * in through OnTabChange, which lets the base class react first and then swaps the fragment in
 * vhMainView. The first fragment is picked from AppSettings.UserType as it stands before
 * ViewModel.SetUserType runs. Permission results go to the Permissions plugin, and the base
 * context is wrapped by LocaleHelper.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Content.PM;
using Android.App;
using SyneLix.IBDDiskApp.Droid.Fragments;
using MvvmCross.Droid.Support.V4;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using Android.Content;
using SyneLix.IBDDiskApp.Core.Classes;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SyneLix.IBDDiskApp.Droid.Helpers;
using Android.Runtime;
using SyneLix.IBDDiskApp.Contracts.Native;
using MvvmCross.Platform;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Preserve(AllMembers = true)]
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base", MainLauncher = false,
    ScreenOrientation = ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden
    | Android.Views.SoftInput.AdjustPan, Name = "synelix.humirapp.droid.activities.HomeActivity")]
    public class HomeActivity : BaseMvxAppCompatActivity<HomeViewModel>
    {
        /// <summary>
        /// Holds the last fragment chosen. It is not cleared between calls, so a position with no
        /// matching case leaves the earlier fragment in place.
        /// </summary>
        MvxFragment fragment;
        /// <summary>
        /// Defaults apply when the intent carries no extras: no alert is shown and the message is
        /// null.
        /// </summary>
        private bool ShowNotificationAlert = false;
        private string Message = null;

        protected override void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.activity_home);
            PerformFragmentTransition();
            ViewModel.SetUserType();
            // An intent started without extras skips both lookups, so ShowNotificationAlert stays
            // false.
            if (this.Intent.Extras != null)
            {
                if (this.Intent.HasExtra("ShowNotificationAlert"))
                {
                    ShowNotificationAlert = Intent.GetBooleanExtra("ShowNotificationAlert", false);
                }

                if (this.Intent.HasExtra("message"))
                {
                    Message = Intent.GetStringExtra("message");
                }
            }

            if (ShowNotificationAlert)
            {
                IMessenger messenger = Mvx.Resolve<IMessenger>();
                // Message can still be null here when the intent set "ShowNotificationAlert" but
                // no "message" extra.
                messenger.ShowNotificationAlert(Message, this.Resources.GetString(Resource.String.messages_ok), this.Resources.GetString(Resource.String.Common_Notification_Title));

            }
            base.OnInflateView(bundle, Resource.String.str_activity_home, false, "", true, false, false);


        }

        public override void OnTabChange(int TabPosition)
        {
            base.OnTabChange(TabPosition);
            // The base class handles the tab change before the content fragment is replaced.
            PerformFragmentTransition(TabPosition);
        }


        public void PerformFragmentTransition(int position = 0)
        {
            // This is an exact, case-sensitive comparison; any other value, including null, gets
            // the patient fragments.
            if (AppSettings.UserType == "HCP")
            {
                switch (position)
                {
                    case 0:
                        fragment = new HCPHomeFragment();
                        break;
                    case 1:
                        fragment = new PatientsFragment();
                        break;
                    case 2:
                        fragment = new SettingsFragment();
                        break;
                }
            }
            else
            {

                switch (position)
                {
                    case 0:
                        fragment = new PatientHomeFragment();
                        break;
                    case 1:
                        fragment = new HistoryFragment();
                        break;
                    case 2:
                        fragment = new SettingsFragment();
                        break;
                }
            }
            // This is null only if the first call ever made gets a position outside 0–2.
            if (fragment != null)
            {
                Android.Support.V4.App.FragmentTransaction transaction = this.SupportFragmentManager.BeginTransaction();
                transaction.Replace(Resource.Id.vhMainView, fragment);
                // Commit schedules the replacement to run later on the main thread rather than
                // applying it at once.
                transaction.Commit();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Forwarding lets the Permissions plugin finish the permission requests it started
            // from this activity.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void AttachBaseContext(Context @base)
        {
            // Every resource lookup in this activity goes through the context that
            // LocaleHelper.wrap returns.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
