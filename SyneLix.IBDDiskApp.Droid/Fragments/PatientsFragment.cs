/*
 * Lists the stored patients in a RecyclerView, filtered by a search box, and handles adding and
 * deleting them. The list is reloaded from the database and sorted by patient ID on each resume,
 * each search change, after each add and after each successful delete. One confirm dialog callback
 * serves two flows: the isFromDelete flag chooses between deleting the selected patient and
 * opening an assessment for a newly added one. Adding is done by AddPatientFragment, which calls
 * OnComplete here when it saves a patient.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using SyneLix.IBDDiskApp.Droid.Fragments.Base;
using SyneLix.IBDDiskApp.Core.ViewModels;
using System.Collections.Generic;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using MvvmCross.Platform;
using Android.Support.V7.Widget;
using SyneLix.IBDDiskApp.Droid.Adapters;
using Android.Support.Design.Widget;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Preferences;
using SyneLix.IBDDiskApp.Core.Classes;
using Android.Content;
using SyneLix.IBDDiskApp.Droid.Activities;
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    [Preserve(AllMembers = true)]
    public class PatientsFragment : BaseFragment<PatientsViewModel>, View.IOnClickListener, IRecyclerItemSelection, CustomAlertDialog.ICustomAlertDialog, AddPatientFragment.IOnCompleteListener
    {
        RecyclerView recyclerPatients;
        TabPatientsAdapter mTabPatientsAdapter;
        FloatingActionButton btnAddPatient;
        /// <summary>
        /// PatientsList is the raw database result, SortedList is that list ordered and filtered,
        /// and CurrentList is the last non-empty SortedList handed to the adapter, which is the
        /// list that selection positions refer to.
        /// </summary>
        public List<IPatient> PatientsList;
        public List<IPatient> SortedList;
        public List<IPatient> CurrentList;
        EditText searchEditText;
        protected override int FragmentId => Resource.Layout.Layout_Fragment_Patients;
        /// <summary>
        /// Holds the lower-case search text with all whitespace removed; when it is empty, nothing
        /// is filtered out.
        /// </summary>
        string SerachText = "";

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            InitFargment();
            HandleEvents();
        }

        public override void OnResume()
        {
            base.OnResume();

            // A fresh view model is taken from the IoC container on every resume, and the list is
            // then rebuilt from the database.
            ViewModel = Mvx.IocConstruct<PatientsViewModel>();
            SortList();
        }

        void InitFargment()
        {
            recyclerPatients = View.FindViewById<RecyclerView>(Resource.Id.recyclerPatients);
            btnAddPatient = View.FindViewById<FloatingActionButton>(Resource.Id.btnAddPatient);
            searchEditText = View.FindViewById<EditText>(Resource.Id.txtSearch);
        }

        void HandleEvents()
        {
            btnAddPatient.SetOnClickListener(this);
            searchEditText.TextChanged += SearchEditText_TextChanged;
        }

        void LoadPatientsFromDB()
        {
            this.PatientsList = this.ViewModel.GetAllPatientsFromDB();
        }

        void SortList()
        {
            LoadPatientsFromDB();
            // The list is ordered by patient ID before filtering; a null database result leaves
            // SortedList null, which hides the list below.
            this.SortedList = this.PatientsList?.OrderBy(s => s.PatientId).ToList();

            if (SerachText != null && !SerachText.Equals(""))
            {
                // First and last names are joined with no space and lower-cased, so they match
                // search text with its whitespace removed: typing "Ann Le" gives "annle", which is
                // found in "annlee" for Ann Lee. A match on the patient ID is also accepted.
                this.SortedList = this.SortedList?.Where(x => ((x.FirstName + x.LastName).ToLower().Contains(SerachText) || x.PatientId.ToLower().Contains(SerachText))).OrderBy(s => s.PatientId).ToList();
            }

            if (this.SortedList != null && this.SortedList.Count > 0)
            {
                this.CurrentList = this.SortedList;

                // The adapter is created and attached only once; after that, the new list is
                // swapped in and the adapter is told to redraw.
                if (mTabPatientsAdapter is null)
                {
                    mTabPatientsAdapter = new TabPatientsAdapter(Activity, this.CurrentList, this);
                    recyclerPatients.SetLayoutManager(new LinearLayoutManager(Activity));
                    recyclerPatients.SetAdapter(mTabPatientsAdapter);
                    recyclerPatients.Visibility = ViewStates.Visible;
                }
                else
                {
                    mTabPatientsAdapter.SetCurrentList(CurrentList);
                    mTabPatientsAdapter.NotifyDataSetChanged();
                    recyclerPatients.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                // An empty result hides the list, but CurrentList keeps its last non-empty value.
                recyclerPatients.Visibility = ViewStates.Gone;
            }
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                // Only the add button is handled; it opens the add-patient dialog with this
                // fragment as the listener that receives the saved patient.
                case Resource.Id.btnAddPatient:
                    AddPatientFragment addPatientFragment = AddPatientFragment.NewInstance();
                    addPatientFragment.SetListener(this);
                    addPatientFragment.Show(FragmentManager.BeginTransaction(), "AddPatient");
                    break;
            }
        }

        void SearchEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            SerachText = e.Text.ToString().ToLower();
            // \s removes every whitespace character, not just spaces, to match the space-free name
            // key used in SortList.
            SerachText = Regex.Replace(SerachText, "\\s", "");
            SortList();
        }

        int Position;
        public void OnItemSelected(int position)
        {
            // Negative positions are ignored; any other position is stored as an index into
            // CurrentList for the delete that follows confirmation.
            if (position > -1)
            {
                Position = position;
                ShowDeleteConfirmationAlert();
            }
        }

        IPatient mPatient;

        public void OnComplete(IPatient patient)
        {
            // The new patient is kept for the confirm dialog and the assessment launch, and the
            // list is refreshed so that it appears.
            if (patient != null)
            {
                mPatient = patient;
                ShowCustomAlert();
                SortList();
            }
        }

        bool isFromDelete = false;
        void ShowDeleteConfirmationAlert()
        {
            // Marks the coming confirm callback as a delete, so that OnContinueSave removes the
            // selected patient.
            isFromDelete = true;
            var fragment = CustomAlertDialog.NewInstance(false, null,
                                                                           Resources.GetString (Resource.String.are_you_sure_delete_participants),
                                                                           Resources.GetString (Resource.String.discard),
                                                                           Resources.GetString (Resource.String.cancelWorkflow_),
                                                                           false);
            fragment.SetListner(this);
            fragment.Show(FragmentManager.BeginTransaction (), "dialog");
        }

        void ShowCustomAlert()
        {
            isFromDelete = false;
            string patientName = "";

            // The name shown is the first and last name when both are non-empty, otherwise
            // whichever of the two is non-empty, otherwise the patient ID.
            if (mPatient.FirstName != null && mPatient.LastName != null && !mPatient.LastName.Equals("") && !mPatient.FirstName.Equals(""))
            {
                patientName = mPatient.FirstName + " " + mPatient.LastName;
            }
            else if (mPatient.FirstName != null && !mPatient.FirstName.Equals(""))
            {
                patientName = mPatient.FirstName;
            }
            else if (mPatient.LastName != null && !mPatient.LastName.Equals(""))
            {
                patientName = mPatient.LastName;
            }
            else
            {
                patientName = mPatient.PatientId;
            }
            string msg = "";
            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Activity);
            string language = preferences.GetString("language", "");
            string languageCode = language + "-" + AppSettings.CountryCode;
            if (!languageCode.Equals(""))
            {
                // For nl-BE the quoted name comes before the "started survey" text; every other
                // language places it after that text.
                if (languageCode.Equals("nl-BE"))
                {
                    msg = "'" + patientName + "' " + Resources.GetString (Resource.String.started_survey) + "." + Resources.GetString (Resource.String.continue_or_back_);
                }
                else
                {
                    msg = Resources.GetString (Resource.String.started_survey) + " '" + patientName + "'." + Resources.GetString (Resource.String.continue_or_back_);
                }
            }
            else
            {
                msg = Resources.GetString (Resource.String.started_survey) + " '" + patientName + "'." + Resources.GetString (Resource.String.continue_or_back_);
            }
            var fragment = CustomAlertDialog.NewInstance(false, null,
                                                                           msg,
                                                                           Resources.GetString (Resource.String.continue_with_),
                                                                           Resources.GetString (Resource.String.not_yetCAPS),
                                                                           false);
            fragment.SetListner(this);
            fragment.Show(FragmentManager.BeginTransaction (), "dialog");
        }

        public void OnDontSave()
        {
            // Any decline resets the flag, so the next confirm defaults to the assessment flow.
            isFromDelete = false;
        }

        public void OnContinueSave()
        {
            if (isFromDelete)
            {
                // Position indexes the list last handed to the adapter, which is the one the user
                // tapped in.
                var patientData = CurrentList[Position];
                if (patientData != null)
                {
                    // The list is rebuilt only when the view model reports the delete worked.
                    var result = this.ViewModel.DeleteItemFromDB(patientData.PatientId);
                    if (result)
                    {
                        SortList();
                    }
                }
            }
            else
            {
                // Starts an assessment for the patient added last, passing the patient as JSON and
                // telling the next screen to hide its home control.
                Intent i = new Intent(Context, typeof(AssessmentActivity));
                i.PutExtra("HomeVisible", false);
                i.PutExtra("PatientDetails", JsonConvert.SerializeObject(mPatient));
                Context.StartActivity(i);
            }
        }
    }
}
