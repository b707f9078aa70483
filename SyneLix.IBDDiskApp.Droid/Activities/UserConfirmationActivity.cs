/*
 * Asks whether the user is a doctor or a patient and routes them after a confirmation dialog. Each
 * button opens a CustomAlertDialog and records the choice in isDoctor, and this activity receives
 * the dialog's callbacks. On confirmation, the doctor path saves through the view model using the
 * Pin from the launching intent, sets the user type to "HCP" and opens HomeActivity. The patient
 * path instead forwards the Pin to RegistrationActivity.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using MvvmCross.Droid.Support.V7.AppCompat;


namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Activity(Label = "@string/app_name", WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait, Theme = "@style/AppTheme.Base")]
    [Android.Runtime.Preserve(AllMembers = true)]
    public class UserConfirmationActivity : MvxAppCompatActivity<CreateUserViewModel>, View.IOnClickListener, CustomAlertDialog.ICustomAlertDialog
    {
        #region Fields
        Button btnYes, btnNo;
        bool isDoctor;
        /// <summary>
        /// This stays null when the launching intent carries no "Pin" extra, and it is then passed
        /// on as null.
        /// </summary>
        String Pin;
        #endregion

        #region Life Cycle Methods
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.activity_user_confirmation);

            if (Intent.Extras != null && Intent.HasExtra("Pin"))
            {
                Pin = Intent.GetStringExtra("Pin");
            }
            InitActivity();
        }

        private void InitActivity()
        {
            btnYes = FindViewById<Button>(Resource.Id.btnYes);
            btnNo = FindViewById<Button>(Resource.Id.btnNo);
            btnYes.SetOnClickListener(this);
            btnNo.SetOnClickListener(this);
        }
        #endregion

        #region Alert
        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.btnYes:
                    ShowAlert(Resources.GetString(Resource.String.imDoctor), true);
                    break;
                case Resource.Id.btnNo:
                    ShowAlert(Resources.GetString(Resource.String.imAPatient), false);
                    break;
            }
        }
        private void ShowAlert(String message, Boolean isDoctorChosen)
        {
            CustomAlertDialog dialog = CustomAlertDialog.NewInstance(false, null, message, Resources.GetString(Resource.String.No), Resources.GetString(Resource.String.Yes), false);
            dialog.SetListner(this);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "dialog");
            // isDoctor keeps only the latest choice, and OnContinueSave reads it when the dialog
            // is confirmed.
            isDoctor = isDoctorChosen;
        }
        /// <summary>
        /// Declining does nothing, which leaves the user on this screen to choose again.
        /// </summary>
        public void OnDontSave()
        {
        }

        public async void OnContinueSave()
        {
            if (isDoctor)
            { 
                // Navigation waits for the save to finish. If SaveHCPData throws, MoveToHCPScreen
                // never runs.
                await SaveHCPData();
                MoveToHCPScreen();
            }
            else
            {
                MoveToRegisterPatientScreen();
            }
        }

        private void MoveToRegisterPatientScreen()
        {
            Intent registrationScreen = new Intent(this, typeof(RegistrationActivity));
            Bundle extras = new Bundle();
            extras.PutString("Pin", Pin);
            registrationScreen.PutExtras(extras);
            StartActivity(registrationScreen);
        }

        private void MoveToHCPScreen()
        {
            // UserType is set before HomeActivity starts, so screens that read it, such as the
            // how-to-use pager, treat this user as "HCP".
            AppSettings.UserType = "HCP";
            Intent homeScreen = new Intent(this, typeof(HomeActivity));
            StartActivity(homeScreen);
            // Finish removes this screen from the back stack. The patient path does not call
            // Finish, so pressing Back from registration returns here.
            Finish();
        }

        private async Task SaveHCPData()
        {
          await ViewModel.SaveHCPData(Pin);
        }

        protected override void AttachBaseContext(Context @base)
        {
            // The base context passes through LocaleHelper.wrap before it is attached, so this
            // activity's resources come from the wrapped context.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
        #endregion
    }
}
