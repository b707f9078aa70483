/*
 * Builds the settings screen: a list of options filtered by country code, country and user type, a
 * delete-app-data button, and a fingerprint switch that is shown only when fingerprint hardware
 * exists. Each list row stores its Settings value in its Tag, and a per-row click listener maps
 * that value to an activity to start. The delete alert and the fingerprint alerts share one dialog
 * listener, so the isFromFingerprint and isFromDeleteAppData flags record which alert is open and
 * steer OnDontSave and OnContinueSave. A confirmed delete wipes the database, preferences, files
 * and reminders while keeping the language, then returns to PinActivity.
 */
using System;
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using Android.Widget;
using System.Collections.Generic;
using SyneLix.IBDDiskApp.Droid.CustomFonts;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Droid.Activities;
using SyneLix.IBDDiskApp.Core.Classes;
using Android.Support.V4.App;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using Android.Content;
using MvvmCross.Platform;
using SyneLix.IBDDiskApp.Droid.Constants;
using Android.App;
using Android.Runtime;
using Android.Support.V4.Hardware.Fingerprint;
using SyneLix.IBDDiskApp.Droid.CustomViews;
using Android.Preferences;
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    [Preserve(AllMembers = true)]
    public class SettingsFragment : MvxFragment<SettingsViewModel>, CustomAlertDialog.ICustomAlertDialog, View.IOnClickListener
    {
        /// <summary>
        /// Root view inflated in OnCreateView; lookups go through this field because Fragment.View
        /// is not set until OnCreateView returns.
        /// </summary>
        private View view;
        public string listItem;
        private Button buttonDeleteAppData;
        private RelativeLayout layoutFingerPrint;
        /// <summary>
        /// Created in InitFigerPrint; OnClick reads HasEnrolledFingerprints from it when the switch
        /// is turned on.
        /// </summary>
        FingerprintManagerCompat _fingerprintManager;
        CustomSwitch FingerprintSwitch;
        /// <summary>
        /// Set while a fingerprint failure alert is open, so OnContinueSave and OnDontSave uncheck
        /// the switch.
        /// </summary>
        bool isFromFingerprint;
        /// <summary>
        /// Set while the delete confirmation is open, so OnContinueSave runs the wipe.
        /// </summary>
        bool isFromDeleteAppData;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            view = inflater.Inflate(Resource.Layout.fragment_settings, null);
            // The view model is built here; OnContinueSave calls its ClearDB.
            ViewModel = Mvx.IocConstruct<SettingsViewModel>();
            // GetView fills the fields that HandleEvents and InitFigerPrint use, so it must run
            // first.
            GetView();
            PopulateListBox();
            HandleEvents();
            InitFigerPrint();
            return view;
        }

        private void PopulateListBox()
        {
            var listbox = view.FindViewById<ListView>(Resource.Id.listbox);

            List<ProfileSettings> profileOptions = new List<ProfileSettings>();

            GetProfileSettings(profileOptions);
            listbox.Adapter = new ListBoxAdapter(Activity, profileOptions);
        }

        private void GetProfileSettings(List<ProfileSettings> profileOptions)
        {
            // The order of the Add calls is the display order. For example, an HCP user with
            // country code "AU" and a Country other than "USA" gets seven rows: TermsOfUse,
            // Privacy, AboutTheApp, HowToUse, HowToShare, BackUpData and ExportCSV.
            profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.TermsOfUse, ProfileOptions = GetString(Resource.String.settings_terms_of_use), ProfileCheckbox = false });

            // Privacy is chosen by CountryCode (AU or NZ), while PrivacyPolicy below is chosen by
            // Country being "USA".
            if (AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ"))
            {
                profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.Privacy, ProfileOptions = GetString(Resource.String.settings_privacy), ProfileCheckbox = false });
            }

            if (AppSettings.Country.Equals("USA"))
            {
                profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.PrivacyPolicy, ProfileOptions = GetString(Resource.String.settings_privacy_policy), ProfileCheckbox = false });
            }

            profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.AboutTheApp, ProfileOptions = GetString(Resource.String.settings_about_the_app), ProfileCheckbox = false });
            profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.HowToUse, ProfileOptions = GetString(Resource.String.settings_how_to_use), ProfileCheckbox = false });
            profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.HowToShare, ProfileOptions = GetString(Resource.String.settings_how_to_share), ProfileCheckbox = false });

            // AddReminder is added only for "Patient" and ExportCSV only for "HCP"; any other user
            // type gets neither row.
            if (AppSettings.UserType == "Patient")
            {
                profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.AddReminder, ProfileOptions = GetString(Resource.String.settings_add_reminder), ProfileCheckbox = false });
            }

            profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.BackUpData, ProfileOptions = GetString(Resource.String.settings_Backup_data), ProfileCheckbox = false });

            if (AppSettings.UserType == "HCP")
            {
                profileOptions.Add(new ProfileSettings { ProfileList = (int)Settings.ExportCSV, ProfileOptions = GetString(Resource.String.settings_Export_csv), ProfileCheckbox = false });
            }

        }

        private void InitFigerPrint()
        {
            _fingerprintManager = FingerprintManagerCompat.From(Activity);

            // Without hardware the fingerprint row is hidden, and the early return skips reading
            // the stored status.
            if (!_fingerprintManager.IsHardwareDetected)
            {
                layoutFingerPrint.Visibility = ViewStates.Gone;
                return;
            }
            else
            {
                layoutFingerPrint.Visibility = ViewStates.Visible;
            }

            var fingerprintStatus = HelperMethods.GetFingerPrintStatus(Activity);

            // A stored status of 1 checks the switch; any other value leaves it unchecked.
            if (fingerprintStatus == 1)
            {
                FingerprintSwitch.Checked = true;
            }
            else
            {
                FingerprintSwitch.Checked = false;
            }


        }

        private void GetView()
        {
            buttonDeleteAppData = view.FindViewById<Button>(Resource.Id.buttonDeleteAppData);
            layoutFingerPrint = view.FindViewById<RelativeLayout>(Resource.Id.layoutFingerPrint);
            FingerprintSwitch = view.FindViewById<CustomSwitch>(Resource.Id.fingerPrintSwitch);
        }
        private void HandleEvents()
        {
            // The delete button uses a C# event, while the switch reports through this fragment's
            // IOnClickListener.OnClick.
            buttonDeleteAppData.Click += ButtonDeleteAppData_Click;
            FingerprintSwitch.SetOnClickListener(this);
        }

        private void ButtonDeleteAppData_Click(object sender, EventArgs e)
        {
            ShowAlert();
        }
        private void ShowAlert()
        {
            // Marks the delete alert as the open one, so a positive answer runs the wipe branch of
            // OnContinueSave.
            isFromFingerprint = false;
            isFromDeleteAppData = true;
            var alert = CustomAlertDialog.NewInstance(false, null, Resources.GetString(Resource.String.settings_delete_app_data_alert), Resources.GetString(Resource.String.cancel), Resources.GetString(Resource.String.settings_delete), false);
            alert.SetListner(this);
            alert.Show(FragmentManager.BeginTransaction(), "dialog");

        }

        public void OnDontSave()
        {
            // Unchecks the switch only when it is on and a fingerprint alert was open. Checked
            // plus isFromFingerprint gives unchecked; checked after the delete alert stays
            // checked; unchecked stays unchecked.
            FingerprintSwitch.Checked = FingerprintSwitch.Checked ? !isFromFingerprint : false;
            isFromDeleteAppData = false;
            isFromFingerprint = false;
        }

        public async void OnContinueSave()
        {
            if (isFromFingerprint)
            {
                // Reached only from the no-enrolled-fingerprints alert; the stored status was not
                // set to 1 in that case, so only the switch is reset.
                FingerprintSwitch.Checked = false;
                isFromFingerprint = false;
            }
            else if (isFromDeleteAppData)
            {
                isFromDeleteAppData = false;
                // Preferences, files and reminders are cleared and navigation happens only when
                // ClearDB returns true; otherwise nothing else happens.
                if (ViewModel.ClearDB())
                {
                    // Clear patient details from the SharedPreferences and Patient data folder.
                    var lang = HelperMethods.GetLanguageStatus(Activity);
                    HelperMethods.ClerPrefereceValues(Activity);
                    await FileUtils.ClearAllData(Activity);
                    HelperMethods.RemoveAllReminders(Activity);
                    HelperMethods.SetLanguageStatus(Activity, lang);
                    var intent = new Intent(Activity, typeof(PinActivity));
                    // Starts PinActivity with SingleTop, then finishes the host activity so the
                    // user cannot navigate back into the wiped screen.
                    intent.SetFlags(ActivityFlags.SingleTop);
                    StartActivity(intent);
                    Activity.Finish();
                }
            }
        }


        private void ShowCustomAlert(string message)
        {
            // A single OK button: the negative text is null and OK routes to OnContinueSave.
            var alert = CustomAlertDialog.NewInstance(false, null, message, null, Resources.GetString(Resource.String.ok), true);
            alert.SetListner(this);
            alert.Show(FragmentManager.BeginTransaction(), "dialog");
        }

        public void OnClick(View v)
        {
            // Checks if fingerprint if already added in the device
            int id = v.Id;
            if (id == Resource.Id.fingerPrintSwitch)
            {
                // Checked is read as the state the user has just chosen.
                if (FingerprintSwitch.Checked)
                {
                    FingerprintSwitch.Checked = true;
                    // With no enrolled fingerprints, the failure alert is shown with
                    // isFromFingerprint set, so either button unchecks the switch and the stored
                    // status is left unchanged.
                    if (!_fingerprintManager.HasEnrolledFingerprints)
                    {
                        isFromDeleteAppData = false;
                        isFromFingerprint = true;
                        ShowCustomAlert(Resources.GetString(Resource.String.authentication_failed_message));
                    }
                    else
                    {
                        isFromDeleteAppData = false;
                        isFromFingerprint = false;
                        ShowCustomAlert(Resources.GetString(Resource.String.authentication_success_message));
                        // Status 1 is stored only when fingerprints are enrolled; InitFigerPrint
                        // reads it back on the next view creation.
                        HelperMethods.SetFingerPrintStatus(Activity, 1);
                    }

                }
                else
                {
                    FingerprintSwitch.Checked = false;
                    // Turning the switch off stores 0 immediately, without any alert.
                    HelperMethods.SetFingerPrintStatus(Activity, 0);
                }
            }
        }

        /// <summary>
        /// Adapter over the rows built by GetProfileSettings; each row shows the option text and
        /// opens the matching screen when tapped.
        /// </summary>
        class ListBoxAdapter : BaseAdapter<ProfileSettings>
        {
            private Activity activity;
            private List<ProfileSettings> data;

            /// <summary>
            /// Constructor for the ListBox Adapter
            /// </summary>
            /// <param name="activity">Activity.</param>
            /// <param name="data">Data.</param>
            public ListBoxAdapter(Activity activity, List<ProfileSettings> data)
            {
                this.activity = activity;
                this.data = data;
            }


            public override ProfileSettings this[int position]
            {
                get { return data[position]; }
            }

            /// <summary>
            /// Gets the count.
            /// </summary>
            /// <value>The count.</value>
            public override int Count
            {
                get { return data.Count; }
            }

            /// <summary>
            /// Gets the item identifier.
            /// </summary>
            /// <returns>The item identifier.</returns>
            /// <param name="position">Position.</param>
            public override long GetItemId(int position)
            {
                // Every row reports id 0; rows are told apart by the Tag set in GetView.
                return 0;
            }

            /// <summary>
            /// Gets the view.
            /// </summary>
            /// <returns>The view.</returns>
            /// <param name="position">Position.</param>
            /// <param name="convertView">Convert view.</param>
            /// <param name="parent">Parent.</param>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var view = convertView;

                // A recycled convertView is reused, and a new row is inflated only when none is
                // passed in.
                if (view == null)
                {
                    view = activity.LayoutInflater.Inflate(Resource.Layout.row_settings, null);
                }

                ProfileSettings profileOption = data[position];

                var textOption = view.FindViewById<RobotoTextView>(Resource.Id.textOption);
                textOption.Text = profileOption.ProfileOptions;


                var RlayoutOption = view.FindViewById<RelativeLayout>(Resource.Id.layoutOption);

                // The Tag holds the Settings value as an int, which ButtonClickListener casts back
                // to choose the target screen.
                RlayoutOption.Tag = profileOption.ProfileList;
                // A new listener is attached each time a row is bound, replacing the previous one
                // on a recycled view.
                RlayoutOption.SetOnClickListener(new ButtonClickListener(activity));

                return view;
            }

            private class ButtonClickListener : Java.Lang.Object, View.IOnClickListener
            {
                private readonly Activity activity;
                public ButtonClickListener(Activity activity)
                {
                    this.activity = activity;
                }

                public void OnClick(View v)
                {
                    // Casts the row's Tag back to the Settings value that GetView stored.
                    var option = (int)v.Tag;
                    switch (option)
                    {
                        case (int)Settings.TermsOfUse:
                            // AU and NZ open a country-specific terms page in WebViewActivity;
                            // every other country opens ProfileSettingsTemsofUseActivity.
                            if (AppSettings.CountryCode.Equals("AU"))
                            {
                                var browserAU = new Intent(activity, typeof(WebViewActivity));
                                // The title is passed as a string resource id, not as resolved
                                // text.
                                browserAU.PutExtra("Title", Resource.String.settings_terms_of_use);
                                browserAU.PutExtra("url", "https://www.vendor-au.example/termsofuse.html");
                                activity.StartActivity(browserAU);
                            }
                            else if (AppSettings.CountryCode.Equals("NZ"))
                            {
                                var browserNZ = new Intent(activity, typeof(WebViewActivity));
                                browserNZ.PutExtra("Title", Resource.String.settings_terms_of_use);
                                browserNZ.PutExtra("url", "https://www.vendor-nz.example/termsofuse.html");
                                activity.StartActivity(browserNZ);
                            }
                            else
                            {
                                var termsIntent = new Intent(activity, typeof(ProfileSettingsTemsofUseActivity));
                                activity.StartActivity(termsIntent);
                            }
                            break;
                        // The Privacy row is added only for AU and NZ, so one of the two URLs
                        // below is normally set.
                        case (int)Settings.Privacy:
                            var browserPrivacy = new Intent(activity, typeof(WebViewActivity));
                            browserPrivacy.PutExtra("Title", Resource.String.settings_privacy);
                            if (AppSettings.CountryCode.Equals("AU"))
                            {
                                browserPrivacy.PutExtra("url", "https://www.vendor-au.example/privacy.html");
                            }
                            else if (AppSettings.CountryCode.Equals("NZ"))
                            {
                                browserPrivacy.PutExtra("url", "https://www.vendor-nz.example/privacy.html");
                            }
                            activity.StartActivity(browserPrivacy);
                            break;
                        // The remaining cases each start one activity with no extras.
                        case (int)Settings.PrivacyPolicy:
                            var PrivacyNotice = new Intent(activity, typeof(PrivacyNoticeActivity));
                            activity.StartActivity(PrivacyNotice);
                            break;
                        case (int)Settings.AddReminder:
                            var addReminderIntent = new Intent(activity, typeof(AddReminderActivity));
                            activity.StartActivity(addReminderIntent);
                            break;
                        case (int)Settings.AboutTheApp:
                            var aboutTheAppIntent = new Intent(activity, typeof(AboutIBDDiskActivity));
                            activity.StartActivity(aboutTheAppIntent);
                            break;
                        case (int)Settings.HowToUse:
                            var howToUseIntent = new Intent(activity, typeof(HowToUseActivity));
                            activity.StartActivity(howToUseIntent);
                            break;
                        case (int)Settings.HowToShare:
                            var howToShareIntent = new Intent(activity, typeof(HowToShareActivity));
                            activity.StartActivity(howToShareIntent);
                            break;
                        case (int)Settings.BackUpData:
                            var backUpData = new Intent(activity, typeof(BackUpDataActivity));
                            activity.StartActivity(backUpData);
                            break;
                        case (int)Settings.ExportCSV:
                            var exportCSV = new Intent(activity, typeof(ExportCSVActivity));
                            activity.StartActivity(exportCSV);
                            break;
                    }
                }
            }
        }
    }
}
