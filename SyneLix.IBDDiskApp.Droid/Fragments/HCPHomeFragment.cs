/*
 * Runs the home screen for the HCP user type. It wires three views: the add-patient button opens
 * an AddPatientFragment dialog, and both the start-assessment button and the search area open
 * AssessmentPatientSearchActivity. A welcome alert is shown once, tracked by a stored status
 * value. When the add-patient dialog returns a patient, a confirmation alert offers to add another
 * or assess now. Both alerts report to this same listener, so the shared isFromPatient flag tells
 * OnContinueSave whether to launch AssessmentActivity with the patient serialized as JSON.
 */
using System;
using System.Text;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Droid.Activities;
using SyneLix.IBDDiskApp.Droid.Constants;
using SyneLix.IBDDiskApp.Droid.CustomFonts;
using SyneLix.IBDDiskApp.Droid.Fragments.Base;
using MvvmCross.Core;
using Android.Support.V4.Content;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using SyneLix.IBDDiskApp.Droid.Helpers;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    [Preserve(AllMembers = true)]
    public class HCPHomeFragment : BaseFragment<HCPHomeViewModel>, View.IOnClickListener, CustomAlertDialog.ICustomAlertDialog, AddPatientFragment.IOnCompleteListener
    {
        protected override int FragmentId => Resource.Layout.fragment_hcphome;

        private Button btnStartAssessment;
        private Button btnAddPatient;
        private RelativeLayout rlSearch;
        /// <summary>
        /// Patient handed back by the add-patient dialog; ShowCustomAlert builds its display name
        /// and OnContinueSave serializes it.
        /// </summary>
        private IPatient mPatient;

        /// <summary>
        /// True only while the patient-added alert is the open one; the welcome alert clears it, so
        /// its OK button does not start an assessment.
        /// </summary>
        private bool isFromPatient;

        public override void OnActivityCreated(Bundle savedInstanceState)
        {

            base.OnActivityCreated(savedInstanceState);
            // FindViews must run before HandleEvents, because HandleEvents attaches listeners to
            // the fields that FindViews fills.
            FindViews();
            HandleEvents();
            // A stored status of 0 means the welcome alert has not been shown; it is set to 1
            // right after, so later visits skip it.
            if (HelperMethods.GetHCPHomeFirstTimeStatus(Activity) == 0)
            {
                ShowWelcomeAlert();
                HelperMethods.SetHCPHomeFirstTimeStatus(Activity, 1);
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // A new view model is taken from the IoC container on every resume, replacing the
            // previous instance.
            ViewModel = Mvx.IocConstruct<HCPHomeViewModel>();
        }
        private void FindViews()
        {
            btnStartAssessment = View.FindViewById<Button>(Resource.Id.buttonStartAssessment);
            // The add-patient button is looked up by the buttonAddReminder id, and OnClick matches
            // on that same id.
            btnAddPatient = View.FindViewById<Button>(Resource.Id.buttonAddReminder);
            rlSearch = View.FindViewById<RelativeLayout>(Resource.Id.rlSearch);
        }
        private void HandleEvents()
        {
            btnStartAssessment.SetOnClickListener(this);
            btnAddPatient.SetOnClickListener(this);
            rlSearch.SetOnClickListener(this);
        }


        public void OnClick(View v)
        {

            switch (v.Id)
            {
                case Resource.Id.buttonAddReminder:
                    AddPatientFragment addPatientFragment = AddPatientFragment.NewInstance();
                    // The dialog reports a saved patient through OnComplete on this fragment.
                    addPatientFragment.SetListener(this);
                    addPatientFragment.Show(FragmentManager.BeginTransaction(), "AddPatient");
                    break;
                case Resource.Id.buttonStartAssessment:
                    var intentAssessment = new Intent(Activity, typeof(AssessmentPatientSearchActivity));
                    Activity.StartActivity(intentAssessment);
                    break;
                // The search area and the start-assessment button lead to the same activity.
                case Resource.Id.rlSearch:
                    var intent = new Intent(Activity, typeof(AssessmentPatientSearchActivity));
                    Activity.StartActivity(intent);
                    break;
            }
        }

        /// <summary>
        /// Shows the alerts.
        /// </summary>
        private void ShowWelcomeAlert()
        {
            isFromPatient = false;
            CustomAlertDialog alert = CustomAlertDialog.NewInstance(false, null, Resources.GetString(Resource.String.welcome_guidance), null, Resources.GetString(Resource.String.ok), true);
            alert.SetListner(this);
            alert.Show(FragmentManager.BeginTransaction(), "dialog");
        }

        public void OnComplete(IPatient patient)
        {
            // A null patient is ignored and no alert appears.
            if (patient != null)
            {
                mPatient = patient;
                ShowCustomAlert();
            }
        }

        private void ShowCustomAlert()
        {
            isFromPatient = true;

            // The display name is both names joined by a space, else whichever one is non-empty,
            // else PatientId; FirstName "Ann" with LastName "" gives "Ann".
            string PatientName = "";
            if (mPatient.FirstName != null && mPatient.LastName != null && !mPatient.LastName.Equals("") && !mPatient.FirstName.Equals(""))
            {
                PatientName = mPatient.FirstName + " " + mPatient.LastName;
            }
            else if (mPatient.FirstName != null && !mPatient.FirstName.Equals(""))
            {
                PatientName = mPatient.FirstName;
            }
            else if (mPatient.LastName != null && !mPatient.LastName.Equals(""))
            {
                PatientName = mPatient.LastName;
            }
            else
            {
                PatientName = mPatient.PatientId;
            }

            string messageStr;
            ISharedPreferences pref = PreferenceManager.GetDefaultSharedPreferences(Activity);
            string Language = pref.GetString("language", "");
            // Joins the stored language and the country code, e.g. "nl" and "BE" give "nl-BE".
            string LanguageFullName = Language + "-" + AppSettings.CountryCode;

            if (!LanguageFullName.Equals(""))
            {
                // For nl-BE the quoted name leads the sentence; otherwise the name follows the
                // added-successfully text, e.g. text + " 'Ann'." + click-ok text.
                if (LanguageFullName.Equals("nl-BE"))
                {
                    messageStr = "'" + PatientName + "' " + Resources.GetString(Resource.String.added_successfully_before);
                    messageStr = messageStr + "." + Resources.GetString(Resource.String.click_ok);
                }
                else
                {
                    messageStr = Resources.GetString(Resource.String.added_successfully_before);
                    messageStr = messageStr + " '" + PatientName + "'." + Resources.GetString(Resource.String.click_ok);
                }
            }
            else
            {
                messageStr = Resources.GetString(Resource.String.added_successfully_before);
                messageStr = messageStr + " '" + PatientName + "'." + Resources.GetString(Resource.String.click_ok);
            }

            // The negative button reads add_new and leads to OnDontSave; the positive button reads
            // assess_now and leads to OnContinueSave.
            CustomAlertDialog alert = CustomAlertDialog.NewInstance(false, null, messageStr, Resources.GetString(Resource.String.add_new), Resources.GetString(Resource.String.assess_now), false);
            alert.SetListner(this);
            alert.Show(FragmentManager.BeginTransaction(), "dialog");
        }

        public void OnDontSave()
        {
            // Any negative choice clears the flag, so a later welcome-style OK cannot start an
            // assessment.
            isFromPatient = false;
        }

        public void OnContinueSave()
        {
            if (isFromPatient == true)
            {
                var straightAssessmentIntent = new Intent(Context, typeof(AssessmentActivity));
                straightAssessmentIntent.PutExtra("HomeVisible", true);
                // The patient travels as a JSON string under the PatientDetails key, with a
                // HomeVisible extra set to true.
                straightAssessmentIntent.PutExtra("PatientDetails", JsonConvert.SerializeObject((mPatient)));

                Context.StartActivity(straightAssessmentIntent);
            }
        }
    }
}
