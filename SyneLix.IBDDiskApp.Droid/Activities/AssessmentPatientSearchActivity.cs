/*
 * Shows the patients from the local database, sorted by PatientId, in a list that narrows as the
 * user types, and lets a new patient be registered through AddPatientFragment. The list is
 * reloaded on every resume and after each registration. When registration completes, the new
 * patient is kept in mPatient and an alert asks about starting an assessment. The confirm path
 * finishes this screen and opens AssessmentActivity with the patient serialized to JSON; the other
 * path just finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.Annotation;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using SyneLix.IBDDiskApp.Droid.Adapters;
using SyneLix.IBDDiskApp.Droid.Fragments;
using static SyneLix.IBDDiskApp.Droid.CustomAlertDialog;
using static Android.Support.V7.Widget.RecyclerView;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Preserve(AllMembers = true)]
    [Activity(Label = "@string/app_name",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateAlwaysHidden | SoftInput.AdjustResize,
        Theme = "@style/AppTheme.Base")]
    public class AssessmentPatientSearchActivity : BaseMvxAppCompatActivity<AssessmentPatientSearchViewModel>
                                                   , ICustomAlertDialog, AddPatientFragment.IOnCompleteListener
    {
        public static readonly int RC_START_TASK = 11111;

        RecyclerView recyclerPatients;
        SelectPatientAdapter mSelectPatientAdapter;

        /// <summary>
        /// Full sorted list from the database. Search results are filtered from this list, not from
        /// what the adapter currently shows.
        /// </summary>
        public List<IPatient> PatientsList;
        private EditText searchEditText;
        /// <summary>
        /// Patient returned by AddPatientFragment. It is used in the alert text and passed on when
        /// an assessment starts.
        /// </summary>
        IPatient mPatient;

        protected override void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.activity_assessment_patient_search);
            
            base.OnInflateView(bundle, Resource.String.patientsearchactivity_title, true, this.Resources.GetString(Resource.String.patientsearchactivity_subtitle));

            InitActivity();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Reloading on each resume rebuilds the adapter from the current database contents.
            LoadPatientsFromDB();
            LoadPatientsList();
        }

        public override void OnViewClick(View view)
        {
            base.OnViewClick(view);
            switch (view.Id)
            {
                case Resource.Id.btnRegister:

                    AddPatientFragment addPatientFragment = AddPatientFragment.NewInstance();
                    addPatientFragment.SetListener(this);
                    // This activity is the listener, so OnComplete runs when the fragment
                    // finishes.
                    addPatientFragment.Show(SupportFragmentManager.BeginTransaction(), "AddPatient");
                    break;
            }
        }

        void InitActivity()
        {
            recyclerPatients = FindViewById<RecyclerView>(Resource.Id.recyclerPatients);
            searchEditText = FindViewById<EditText>(Resource.Id.searchEditText);
            searchEditText.TextChanged += SearchEditText_TextChanged;
        }

        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }

        private void LoadPatientsFromDB()
        {
            PatientsList = ViewModel.GetAllPatientsFromDB();
            // Null-conditional, so a null result from the view model leaves PatientsList null
            // instead of throwing.
            PatientsList = PatientsList?.OrderBy(s => s.PatientId).ToList();
        }

        void LoadPatientsList()
        {
            // The adapter and layout manager are set only when there is at least one patient. With
            // none, the recycler keeps its previous adapter, if any.
            if (PatientsList != null && PatientsList.Count > 0)
            {
                mSelectPatientAdapter = new SelectPatientAdapter(this, PatientsList);
                recyclerPatients.SetLayoutManager(new LinearLayoutManager(this));
                recyclerPatients.SetAdapter(mSelectPatientAdapter);
            }
        }

        private void SearchEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // The query is lowercased and stripped of all whitespace, and names are matched as
            // first and last name joined without a space. For first name "ab" and last name "cd",
            // typing "b c" becomes "bc" and matches "abcd". PatientId is matched against the same
            // lowercased query.
            var serachtext = e.Text.ToString().ToLower();

            //remove white spaces
            serachtext = Regex.Replace(serachtext, @"\s", "");

            var filteredList = PatientsList?.Where(x => (x.FirstName?.ToLower() + x.LastName?.ToLower()).Contains(serachtext)||x.PatientId.ToLower().Contains(serachtext)).OrderBy(s => s.PatientId).ToList();

            // A result with no matches hides the list rather than emptying the adapter.
            if (filteredList != null && filteredList.Count > 0)
            {
                mSelectPatientAdapter.SetCurrentList(filteredList);
                mSelectPatientAdapter.NotifyDataSetChanged();
                recyclerPatients.Visibility = ViewStates.Visible;
            }
            else
            {
                recyclerPatients.Visibility = ViewStates.Gone;
            }
        }

        public void OnComplete(IPatient patient)
        {
            // Only a non-null patient triggers the alert and the reload.
            if (patient != null)
            {
                mPatient = patient;
                ShowCustomAlert();
                LoadPatientsFromDB();
                LoadPatientsList();
            }
        }


        #region CustomAlert

        private void ShowCustomAlert()
        {
            // Chooses the label: both names joined by a space, else whichever name is non-empty,
            // else PatientId.
            string patientname = "";
            if (mPatient.FirstName != null && mPatient.LastName != null && !mPatient.LastName.Equals("") && !mPatient.FirstName.Equals(""))
            {
                patientname = mPatient.FirstName + " " + mPatient.LastName;
            }
            else if (mPatient.FirstName != null && !mPatient.FirstName.Equals(""))
            {
                patientname = mPatient.FirstName;

            }
            else if (mPatient.LastName != null && !mPatient.LastName.Equals(""))
            {
                patientname = mPatient.LastName;

            }
            else
            {
                patientname = mPatient.PatientId;
            }

            string message = "";
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            string currentLanguage = prefs.GetString("language", "");
            string forCulture = currentLanguage + "-" + Core.Classes.AppSettings.CountryCode;
            if (!forCulture.Equals(""))
            {
                // For nl-BE the quoted name comes before the message text; every other culture
                // puts it after.
                if (forCulture.Equals("nl-BE"))
                {
                    //switch the order where '' comes after the Patient Name ('Patient name' message not started an assessment)
                    message = "'" + patientname + "' " + this.Resources.GetString(Resource.String.message) + "." + this.Resources.GetString(Resource.String.messageafter);
                }
                else
                {
                    //all other countries
                    message = this.Resources.GetString(Resource.String.message) + " '" + patientname + "'." + this.Resources.GetString(Resource.String.messageafter);
                }
            }
            else
            {
                message = this.Resources.GetString(Resource.String.message) + " '" + patientname + "'." + this.Resources.GetString(Resource.String.messageafter);
            }
            // This activity is the listener, so the two buttons end in OnDontSave or
            // OnContinueSave.
            var customAlertDialog = CustomAlertDialog.NewInstance(false, null, message, this.Resources.GetString(Resource.String.cancel), this.Resources.GetString(Resource.String.yes), false);
            customAlertDialog.SetListner(this);
            customAlertDialog.Show(this.SupportFragmentManager.BeginTransaction(), "dialog");

        }

        public void OnDontSave()
        {
            Finish();
        }

        public void OnContinueSave()
        {
            // Finishes this screen and starts AssessmentActivity with HomeVisible set to false and
            // the new patient as JSON under PatientDetails.
            this.Finish();
            Intent i = new Intent(this, typeof(AssessmentActivity));
            i.PutExtra("HomeVisible", false);           
            i.PutExtra("PatientDetails", JsonConvert.SerializeObject(mPatient));

            StartActivity(i);
        }
        #endregion
    }
}
