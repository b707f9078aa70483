using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using SyneLix.IBDDiskApp.Droid.Fragments;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Widget;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using PopupMenu = Android.Support.V7.Widget.PopupMenu;
using Android.Graphics;
using Android.Support.V4.Widget;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    /// <summary>
    /// The activity is locked to portrait via the sensor, and because it declares that it handles
    /// orientation and screen-size changes itself, those changes do not recreate it or rerun
    /// OnInflateView.
    /// </summary>
    [Activity(Label = "@string/app_name"
        , Theme = "@style/AppTheme.Base"
        , ScreenOrientation = ScreenOrientation.SensorPortrait
        , ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    [Preserve(AllMembers = true)]
    public class PatientsProfileActivity : BaseMvxAppCompatActivity<PatientsProfileViewModel>
    {
        /// <summary>
        /// Set only for HCP users opened with a "PatientDetails" extra; otherwise it stays null.
        /// </summary>
        IPatient mPatient;
        protected override void OnInflateView(Bundle bundle, string title)
        {
            
            SetContentView(Resource.Layout.HomeDrawerLayout);
            // The toolbar title comes from the PatientProfile string resource, not from the title
            // parameter.
            base.OnInflateView(bundle, Resource.String.PatientProfile, false, "");


            if(AppSettings.UserType== "HCP" && Intent.Extras != null && Intent.HasExtra("PatientDetails"))
            {
                // The JSON is read into the concrete Patient DTO, because a field typed as an
                // interface cannot be the deserialization target.
                mPatient = JsonConvert.DeserializeObject<Data.Realm.DTOs.Patient>(Intent.Extras.GetString("PatientDetails"));
            }
            // mPatient must be resolved before HandleEvents runs, since that method serializes it
            // into the fragment arguments.
            IntViews();
            HandleEvents();
            LoadFragemnt();
        }

        private void IntViews()
        {

        }

        private void HandleEvents()
        {

            MvvmCross.Droid.Support.V4.MvxFragment fragment = new HistoryFragment();
            var bundle = new Bundle();
            // A null patient serializes to the JSON text "null", so the fragment gets the key
            // either way.
            bundle.PutString("PatientDetails", JsonConvert.SerializeObject(mPatient));
            fragment.Arguments = bundle;
            if (fragment != null)
                    {

                        FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
                        // Replace without AddToBackStack, so Back leaves the activity rather than
                        // removing the fragment.
                        transaction.Replace(Resource.Id.content_frameLayout, fragment);
                        transaction.Commit();
                    }
        }

        private void LoadFragemnt()
        {
        }

        protected override void AttachBaseContext(Context @base)
        {
            // AttachBaseContext runs before OnCreate, so wrapping here applies LocaleHelper's
            // context to every resource this activity loads.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
