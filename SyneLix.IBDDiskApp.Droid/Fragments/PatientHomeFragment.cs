/*
 * Drives the patient home screen. Once the activity exists, it binds views, wires clicks, loads
 * the profile picture and shows a one-time alert tracked by a stored status flag. Each resume
 * builds a fresh view model, reloads the latest assessment, profile and next assessment date,
 * formats dates for the configured country code and collapses the tips text. A toggle switches the
 * tips between eight lines under a gradient and unlimited lines without it. Clicks open the
 * assessment screen, the profile picture screen (whose result reloads the picture) or a score
 * dialog.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Droid.Fragments.Base;
using SyneLix.IBDDiskApp.Core.ViewModels;
using MvvmCross.Platform;
using System;
using Android.App;
using Android.Graphics;
using System.Threading.Tasks;
using SyneLix.IBDDiskApp.Droid.Activities;
using Android.Content;
using Android.Preferences;
using SyneLix.IBDDiskApp.Core.Classes;
using Environment = Android.OS.Environment;
using MvvmCross.Platform.Droid.Platform;
using Android.Support.V4.Content;
using SyneLix.IBDDiskApp.Data.Realm.Entities;
using Android.Runtime;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class PatientHomeFragment : BaseFragment<PatientHomeViewModel>, View.IOnClickListener, CustomAlertDialog.ICustomAlertDialog
    {
        /// <summary>
        /// Request code for the profile picture screen; OnActivityResult does not check it and
        /// reloads the picture for any result.
        /// </summary>
        public static readonly int RC_START_TASK = 11111;

        /// <summary>
        /// number of max lines required in tips textview.
        /// </summary>
        private readonly static int DEFAULT_MAX_LINES = 8;
        /// <summary>
        /// True while the tips text is expanded; InitFragment and every OnResume reset it to false,
        /// so the initial true never reaches a click.
        /// </summary>
        private bool expandable = true;
        private TextView mViewMore;
        private TextView mExpandableView;

        private View GradientView;
        private Button btnStartAssessment;
        private ScrollView ContentScrollView;

        private RelativeLayout rlProfile;
        private RelativeLayout rlScore;
        private ImageView ImageProfile;
        private RelativeLayout rlReminderAlert;

        protected override int FragmentId => Resource.Layout.patient_home_fragment;

        /// <summary>
        /// InitFragment must run before HandleEvents, which attaches listeners to the views it
        /// finds. The first-time check waits for the picture load, and the status flag goes from 0
        /// to 1 after the alert is shown, so later launches skip it.
        /// </summary>
        public override async void OnActivityCreated(Android.OS.Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            InitFragment();
            HandleEvents();
            // Show Message Dialog only First Time.
            await LoadProfile();
            if (HelperMethods.GetPatientHomeFirstTimeStatus(Activity) == 0)
            {
                showCustomAlert();
                HelperMethods.SetPatientHomeFirstTimeStatus(Activity, 1);
            }
        }

        public override async void OnResume()
        {
            base.OnResume();
            // A new view model is constructed on every resume, replacing the previous instance, so
            // the values below are reloaded each time the screen returns.
            ViewModel = Mvx.IocConstruct<PatientHomeViewModel>();
            ViewModel.LoadLatestAssessment();
            ViewModel.LoadPatientProfile();
            // Runs before ViewModel.LoadNextAssessmentDate so a future notification time is handed
            // to SaveNextAssessmentDate before the view model's date is checked.
            LoadNextAssessmentDate();
            if (ViewModel.LoadNextAssessmentDate())
            {
                string format = "MM-dd-yyyy, hh:mm a";
                // Country codes GB, AU and NZ get day-first order; e.g. day 5 of month 3 renders
                // as 05-03 there and 03-05 elsewhere.
                if (AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ"))
                {
                    format = "dd-MM-yyyy, hh:mm a";
                }
                // The Replace chain turns dotted or lowercase AM/PM designators, as some cultures
                // format them, into "AM" and "PM".
                ViewModel.NextAssessmentFormattedDate = HelperMethods.DisplayFormmatedDate(format, ViewModel.NextAssessmentDate.ToLocalTime()).Replace("a.m.", "AM").Replace("p.m.", "PM").Replace("am", "AM").Replace("pm", "PM");
            }
            // Date and score are set only when a latest assessment exists; otherwise these view
            // model values are not touched here.
            if (ViewModel.AssessmentResult != null)
            {
                string dateFormat = AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ") ? "dd-MM-yyyy | hh:mm a" : "MM-dd-yyyy | hh:mm a";
                ViewModel.AssessmentDate = HelperMethods.DisplayFormmatedDate(dateFormat, ViewModel.AssessmentResult.Assessment_Date.DateTime.ToLocalTime()).Replace("a.m.", "AM").Replace("p.m.", "PM").Replace("am", "AM").Replace("pm", "PM");
                ViewModel.AssessmentScore = ViewModel.AssessmentResult.Assessment_Score;
            }
            // Returning to the screen always collapses the tips to eight lines, matching the state
            // InitFragment sets.
            expandable = false;
            mExpandableView.SetMaxLines(DEFAULT_MAX_LINES);
            mViewMore.SetText(Resource.String.mtv_view_more);
            this.GradientView.Visibility = ViewStates.Visible;
        }

        private void LoadNextAssessmentDate()
        {
            // The stored notification time is read as milliseconds since the Unix epoch in UTC,
            // then converted to local time; e.g. 3,600,000 is one hour past the epoch.
            var nextNotificationMillis = HelperMethods.GetNotificationTime(Activity);
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var nextAssessmentDate = epoch.AddMilliseconds(nextNotificationMillis).ToLocalTime();
            // Only a time not yet passed is saved; a zero or past value gives a local time before
            // now and is skipped.
            if (nextAssessmentDate > DateTime.MinValue && nextAssessmentDate >= DateTime.Now)
            {
                ViewModel.SaveNextAssessmentDate(nextAssessmentDate);
            }
        }

        /// <summary>
        /// Needs the fragment's view to exist, since every lookup goes through this.View;
        /// HandleEvents and OnResume use these fields directly.
        /// </summary>
        private void InitFragment()
        {
            this.mViewMore = this.View.FindViewById<TextView>(Resource.Id.mtv_view_more);
            this.mExpandableView = this.View.FindViewById<TextView>(Resource.Id.tvTipsLine3);
            this.GradientView = this.View.FindViewById(Resource.Id.GradientView);
            this.btnStartAssessment = this.View.FindViewById<Button>(Resource.Id.btnStartAssessment);
            this.ContentScrollView = this.View.FindViewById<ScrollView>(Resource.Id.scllMain);

            this.rlProfile = this.View.FindViewById<RelativeLayout>(Resource.Id.rlProfile);
            this.rlScore = this.View.FindViewById<RelativeLayout>(Resource.Id.rlScore);
            this.ImageProfile = this.View.FindViewById<ImageView>(Resource.Id.ImageProfile);
            this.rlReminderAlert = this.View.FindViewById<RelativeLayout>(Resource.Id.rlReminderAlert);

            expandable = false;
            mExpandableView.SetMaxLines(DEFAULT_MAX_LINES);
            mViewMore.SetText(Resource.String.mtv_view_more);

            mExpandableView.Focusable = false;
            this.GradientView.Visibility = ViewStates.Visible;
            // Moves the scroll view to its top edge so the screen opens at the header.
            this.ContentScrollView.FullScroll(FocusSearchDirection.Up);
        }

        private void HandleEvents()
        {
            // The tips toggle uses an event handler, and the other views share OnClick;
            // rlReminderAlert is registered but has no case in the switch, so its clicks reach no
            // branch.
            this.mViewMore.Click += ViewMoreViewLess_Click;
            this.btnStartAssessment.SetOnClickListener(this);
            this.rlProfile.SetOnClickListener(this);
            this.rlScore.SetOnClickListener(this);
            this.rlReminderAlert.SetOnClickListener(this);
        }


        /// <summary>
        /// Flips between collapsed (eight lines, gradient shown, "view more") and expanded
        /// (Int32.MaxValue lines, gradient gone, "view less"); the return stops the collapse branch
        /// from undoing an expansion in the same click.
        /// </summary>
        private void ViewMoreViewLess_Click(object sender, System.EventArgs e)
        {
            if (!expandable)
            {
                expandable = true;
                mExpandableView.SetMaxLines(Int32.MaxValue);
                mViewMore.SetText(Resource.String.mtv_view_less);
                this.GradientView.Visibility = ViewStates.Gone;
                return;
            }
            expandable = false;
            mExpandableView.SetMaxLines(DEFAULT_MAX_LINES);
            mViewMore.SetText(Resource.String.mtv_view_more);
            this.GradientView.Visibility = ViewStates.Visible;
        }

        public void OnClick(View v)
        {
            Intent intent;
            AssessmentScoreDialogFragment dialog;
            switch (v.Id)
            {
                case Resource.Id.btnStartAssessment:
                    intent = new Intent(this.Activity, typeof(AssessmentActivity));
                    // The "HomeVisible" extra is set to true for the assessment screen to read.
                    intent.PutExtra("HomeVisible", true);
                    this.Activity.StartActivity(intent);
                    break;
                case Resource.Id.rlProfile:
                    intent = new Intent(this.Activity, typeof(ProfilePictureChangeActivity));
                    this.StartActivityForResult(intent, RC_START_TASK);
                    break;
                case Resource.Id.rlScore:
                    // Passes the latest assessment, which is null when none was found on the last
                    // resume.
                    dialog = AssessmentScoreDialogFragment.NewInstance(ViewModel.AssessmentResult);
                    dialog.Show(this.FragmentManager.BeginTransaction(), "AssessmentScore");
                    break;
            }
        }

        public async override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // Reloads the picture for every request and result code, including a cancelled change,
            // so the image matches the profile folder.
            base.OnActivityResult(requestCode, resultCode, data);
            await LoadProfile();
        }

        void showCustomAlert()
        {
            
            // Passes the load-profile message and an OK label; this fragment becomes the listener,
            // and both of its callbacks are empty.
            var alertDialog = CustomAlertDialog.NewInstance(false, null, this.Resources.GetString(Resource.String.load_profile_alert), null, this.Resources.GetString(Resource.String.ok), true);
            alertDialog.SetListner(this);
            alertDialog.Show(FragmentManager.BeginTransaction(), "dialog");
        }

        void showwelcomeAlert()
        {
            // Differs from showCustomAlert only in the first flag being true and a welcome title
            // being passed.
            var alertDialog = CustomAlertDialog.NewInstance(true, this.Resources.GetString(Resource.String.welcome_alert_title), this.Resources.GetString(Resource.String.load_profile_alert), null, this.Resources.GetString(Resource.String.ok), true);
            alertDialog.SetListner(this);
            alertDialog.Show(FragmentManager.BeginTransaction(), "dialog");
            

        }
        #region ICustomAlertDialog Implementation

        /// <summary>
        /// Required by CustomAlertDialog.ICustomAlertDialog; both callbacks are empty, so a call
        /// from the dialog has no effect here.
        /// </summary>
        public void OnDontSave()
        {
        }

        public void OnContinueSave()
        {
        }
        #endregion


        /// <summary>
        /// Loads Profile/Profile.jpg through FileUtils with 500 by 500 arguments and reads the
        /// result from the shared static FileUtils.Bitmap, not from a return value. Clearing it
        /// after use keeps a later failed load from showing an old image, and a null result falls
        /// back to the default drawable. Always returns true.
        /// </summary>
        private async Task<bool> LoadProfile()
        {
                await FileUtils.LoadBitMapFromFolder(this.Activity, "Profile", "Profile.jpg", 500, 500);
                
                if (FileUtils.Bitmap != null)
                {
                    this.ImageProfile.SetImageBitmap(FileUtils.Bitmap);
                    FileUtils.Bitmap = null;
                }
                else
                {
                    this.ImageProfile.SetImageResource(Resource.Drawable.profilepic);
                }
            
            return true;
        }
    }
}
