/*
 * Collects a patient's first name, last name and optional date of birth, and finishes the patient
 * registration. Once the activity exists, the views are looked up first and the click handlers
 * wired after, since the handlers need the views. The date field opens a date picker; the chosen
 * date is shown in a country-dependent format and copied to the view model. The finish button
 * copies the names, validates and saves through the view model, and on success replaces the whole
 * task with the home screen.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Droid.Activities;
using SyneLix.IBDDiskApp.Droid.Fragments.Base;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    /// <summary>
    /// Patient registration: first name, last name and (optional) date of birth.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class RegistrationFirstStepPersonalDetailsFragment : BaseFragment<RegistrationViewModel>
    {
        EditText profileFirstNameEditText, profileLastNameEditText;
        TextView ParentDOB;
        Button Step1button_Finish;
        /// <summary>
        /// Seeds the picker with today until a date is chosen; after that the picker reopens on the
        /// chosen date.
        /// </summary>
        DateTime _selectedDate = DateTime.Now;
        /// <summary>
        /// True while a picker is open, so repeated taps on the date field do not stack several
        /// dialogs; it is cleared on dismiss and after a pick.
        /// </summary>
        bool isShown = false;

        protected override int FragmentId => Resource.Layout.RegistrationPart1PersonalDetails;

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            InitFragment();
            HandleEvents();
        }

        void InitFragment()
        {
            profileFirstNameEditText = View.FindViewById<EditText>(Resource.Id.profileFirstNameEditText);
            profileLastNameEditText = View.FindViewById<EditText>(Resource.Id.profileLastNameEditText);
            ParentDOB = View.FindViewById<TextView>(Resource.Id.ParentDOB);
            Step1button_Finish = View.FindViewById<Button>(Resource.Id.Step1button_Finish);
        }

        void HandleEvents()
        {
            ParentDOB.Click += ParentDOB_Click;
            Step1button_Finish.Click += Step1button_Finish_Click;
        }

        void ParentDOB_Click(object sender, EventArgs e)
        {
            if (!isShown)
            {
                isShown = true;
                DatePickerDialog dateDialog = new DatePickerDialog(Activity, (ds, de) =>
                {
                    Activity.RunOnUiThread(() =>
                    {
                        // The picker's month is zero-based, so 1 is added here: a picked month
                        // index of 0 becomes January (month 1). The opposite shift of 1 is applied
                        // when the dialog is seeded.
                        SetSelectedDate(new DateTime(de.Year, de.Month + 1, de.DayOfMonth));
                    });
                }, _selectedDate.Year, _selectedDate.Month - 1, _selectedDate.Day);

                // Disabling future dates. Current date is limit.
                TimeSpan span = DateTime.Now - new DateTime(1970, 1, 1);
                // span.Days keeps only whole days since 1970 and drops the time of day, so the
                // limit is the start of today in milliseconds since the epoch.
                dateDialog.DatePicker.MaxDate = (long)TimeSpan.FromDays(span.Days).TotalMilliseconds;

                //Catch if users does not pick any value on the date dialog.
                dateDialog.DismissEvent += DateDialog_DismissEvent;

                dateDialog.Show();
            }
        }

        void DateDialog_DismissEvent(object sender, EventArgs e)
        {
            isShown = false;
        }

        void SetSelectedDate(DateTime newDateTime)
        {
            _selectedDate = newDateTime;

            // GB, AU and NZ show the day first, and every other country shows the month first;
            // only the displayed text depends on this.
            string dateFormat = AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ") ? "dd/MM/yyyy" : "MM/dd/yyyy";
            ParentDOB.Text = HelperMethods.DisplayFormmatedDate(dateFormat, newDateTime);
            // The view model always gets day/month/year with invariant digits, whatever the
            // display format, plus the DateTime itself.
            ViewModel.DOB = newDateTime.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            ViewModel.PatientDOB = newDateTime;
            isShown = false;
        }

        async void Step1button_Finish_Click(object sender, EventArgs e)
        {
            ViewModel.FirstName = profileFirstNameEditText.Text;
            ViewModel.LastName = profileLastNameEditText.Text;

            // Saving only runs when validation passes; a false from either call leaves the user on
            // this screen with nothing further done here.
            if (await ViewModel.FinishPatientRegistrationValidation())
            {
                if (await ViewModel.SavePatientData(FragmentAction.GetPin()))
                {
                    AppSettings.UserType = "Patient";
                    Intent intent = new Intent(Activity, typeof(HomeActivity));
                    // NewTask with ClearTask drops the registration screens from the back stack,
                    // so Back cannot return to them.
                    intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                    StartActivity(intent);
                    Activity.Finish();
                }
            }
        }
    }
}
