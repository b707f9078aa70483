/*
 * Shows a dialog where the user enters a patient's first name, last name and ID and picks a date
 * of birth, then saves the patient through the view model. A date picker, guarded by a shown flag,
 * writes the chosen date into both the visible field and the view model. On save, a spinner blocks
 * touches while the contact details and then the date of birth are validated and the patient is
 * added. The listener set through SetListener receives the new patient before the dialog closes.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.App;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
using SyneLix.IBDDiskApp.Droid.CustomViews;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Droid.Support.V4;
using Android.Views;
using Android.Widget;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
	[Android.Runtime.Preserve(AllMembers = true)]
	public class AddPatientFragment : MvxDialogFragment<AddPatientViewModel>
	{

        /// <summary>
        /// Callback the host implements to receive the patient that was just saved; it is called
        /// only when saving succeeds and the view model holds a new patient.
        /// </summary>
        public interface IOnCompleteListener
        {
            void OnComplete(IPatient patient);
        }

        /// <summary>
        /// Seeds the picker's initial year, month and day; it starts at the current date and then
        /// follows the last date picked.
        /// </summary>
        DateTime _selectedDate = DateTime.Now;
        FloatingEditTextView patientFirstNameEditText, patientID, patientLastNameEditText, patientDOB;
        View clickView;
        RelativeLayout LayoutProgressBar;

        /// <summary>
        /// Set while a date picker is open so that repeated taps on the date field cannot stack
        /// several pickers; it is cleared when a date is set or the picker is dismissed.
        /// </summary>
        bool isShown = false;

        private IOnCompleteListener mListener;

        public static AddPatientFragment NewInstance()
        {
            return new AddPatientFragment();
        }

        public void SetListener(IOnCompleteListener listener)
        {
            mListener = listener;
        }



        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The view model is built directly from the MvvmCross IoC container rather than
            // arriving through navigation.
            this.ViewModel = Mvx.IocConstruct<AddPatientViewModel>();
        }


        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            // The title feature has to be requested before the dialog's content is set, and that
            // happens only after OnCreateView returns.
            this.Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.Layout_Fragment_AddPatient, container, false);

            this.Dialog.SetCanceledOnTouchOutside(false);

            patientFirstNameEditText = view.FindViewById<FloatingEditTextView>(Resource.Id.patientFirstNameEditText);
            patientID = view.FindViewById<FloatingEditTextView>(Resource.Id.patientID);
            patientLastNameEditText = view.FindViewById<FloatingEditTextView>(Resource.Id.patientLastNameEditText);
            patientDOB = view.FindViewById<FloatingEditTextView>(Resource.Id.patientDOB);
            clickView = view.FindViewById<View>(Resource.Id.clickView);
            LayoutProgressBar = view.FindViewById<RelativeLayout>(Resource.Id.progressBarLayout);

            Button buttonCancel = view.FindViewById<Button>(Resource.Id.buttonCancel), buttonAdd = view.FindViewById<Button>(Resource.Id.buttonSave);

            buttonCancel.Click += (s, e) =>
            {
                Dismiss();
            };
            buttonAdd.Click += ButtonAdd_Click;

            clickView.Click += DateOfBirthOnClick;

            return view;
        }

        public void ShowSpinner()
        {
            if (LayoutProgressBar != null)
            {
                LayoutProgressBar.Visibility = ViewStates.Visible;
                // The NotTouchable flag on the host activity's window stops input while saving
                // runs, and HideSpinner clears it again.
                Activity.Window.SetFlags(WindowManagerFlags.NotTouchable, WindowManagerFlags.NotTouchable);
            }
        }

        public void HideSpinner()
        {
            if (LayoutProgressBar != null)
            {
                LayoutProgressBar.Visibility = ViewStates.Gone;
                Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
            }
        }

        void DateOfBirthOnClick(object sender, EventArgs eventArgs)
        {
                if (isShown == false)
                {
                    isShown = true;
                    // Android's DatePicker counts months from zero, so the month is lowered by one
                    // going in and raised by one coming back; March goes in as 2 and comes back as
                    // 2 + 1 = 3.
                    DatePickerDialog dateDialog = new DatePickerDialog(Activity, (ds, de) =>
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            SetSelectedFromDate(new DateTime(de.Year, de.Month + 1, de.DayOfMonth));
                        });
                    },
                                                                      _selectedDate.Year, (_selectedDate.Month - 1), _selectedDate.Day);

                    // Diabling future dates. Current date is limit.
                    var now = DateTime.Now;
                    DateTime epoch = new DateTime(1970, 1, 1);
                    TimeSpan span = now - epoch;
                    // Only whole days are kept, so the limit falls at the start of a day: at 100.6
                    // days after the epoch, totalDays is 100 and MaxDate becomes 100 × 86,400,000
                    // = 8,640,000,000 ms.
                    int totalDays = span.Days;

                    dateDialog.DatePicker.MaxDate = (long)TimeSpan.FromDays(totalDays).TotalMilliseconds;
    
                    //Catch if users does not pick any value on the date dialog.
                    dateDialog.DismissEvent += DateDialog_DismissEvent;

                    ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Activity);
                    string language = preferences.GetString("language", "");
                    string languageCode = language + "-" + AppSettings.CountryCode;
                    // Only for the fr-MA language and country pair are the positive and negative
                    // buttons relabelled with app string resources, and the dialog itself handles
                    // their clicks.
                    if (languageCode.Equals("fr-MA"))
                    {
                        dateDialog.SetButton((int)DialogButtonType.Positive, Resources.GetString(Resource.String.set), dateDialog);
                        dateDialog.SetButton((int)DialogButtonType.Negative, Resources.GetString (Resource.String.cancel), dateDialog);
                    }

                    dateDialog.Show();
                }
        }

        /// <summary>
        /// Runs when the picker closes, whether or not a date was chosen, so the date field can
        /// open a picker again.
        /// </summary>
        void DateDialog_DismissEvent(object sender, EventArgs e)
        {
            isShown = false;
        }

        void SetSelectedFromDate(DateTime newDateTime)
        {
            _selectedDate = newDateTime;

            // GB, AU and NZ show the day first and every other country shows the month first: 5
            // March 2001 shows as 05/03/2001 in GB and as 03/05/2001 elsewhere.
            string dateFormat = AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ") ? "dd/MM/yyyy" : "MM/dd/yyyy";
            patientDOB.SetText(newDateTime.ToString(dateFormat));
            // Whatever the display format, the view model always gets a day-first string together
            // with the DateTime value.
            ViewModel.DOB = newDateTime.ToString("dd/MM/yyyy");
            ViewModel.PatientDOB = _selectedDate;
            isShown = false;
        }

        private async void ButtonAdd_Click(object sender, EventArgs e)
        {
            // The three text fields are copied into the view model on each tap, so edits made
            // after a failed attempt are picked up on the next one.
            ShowSpinner();

			var vm = ViewModel;
            vm.FirstName = patientFirstNameEditText.Text;
            vm.LastName = patientLastNameEditText.Text;
            vm.PatientID = patientID.Text;

            try
            {
                // The date of birth is checked only after the contact info passes, and only when a
                // date has been picked; an empty date skips that check.
                bool isValid = await vm.NextValidateContactInfo();

                //if valid call the Validate DOB
                if (isValid && !string.IsNullOrEmpty(patientDOB.Text))
                    isValid = vm.ValidateDateOfBirth();

                if (isValid)
                {
                    // The add runs only when every check above passes; if it fails, the dialog
                    // stays open with the entered values.
                    var _success = await vm.AddPatientByHCP();

                    if (_success)
                    {
                        // The listener is told only when the view model reports a new patient, but
                        // the dialog is dismissed on any successful add.
                        if (vm.NewPatient != null)
                        {
                            mListener.OnComplete(vm.NewPatient);
                        }
                        this.Dismiss();
                    }
                }
            }
            catch (Exception)
            {

            }
            // Any exception from validation or saving is caught above, so this line runs in every
            // case and touch input comes back.
            HideSpinner();
        }
    }
}
