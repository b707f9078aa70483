/*
 * Validates and saves a new patient entered by a professional user. The view binds FirstName,
 * LastName, DOB, PatientDOB and PatientID. The validation methods run FluentValidation validators
 * against this instance and show only the first error through the messenger. AddPatientByHCP does
 * not validate again, so validation must happen before it is called. Patient IDs are upper-cased
 * both for the duplicate check and when saving, so lookups do not depend on the case typed.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using FluentValidation.Results;
using MvvmCross.Core.ViewModels;
using System;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.Validation;
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.Validator;

namespace SyneLix.IBDDiskApp.Core.ViewModels.Patient
{
    public class AddPatientViewModel : MvxViewModel
    {
        readonly IMessenger _messenger;
        readonly ILocalDatabaseContext _localDatabaseContext;
        readonly ILocalizeResources _localizeResources;

        private string _firstName;
        public string DateOfBirth;
		private string _lastName;
		private string _dob;
		private string _PatientID;
		/// <summary>
		/// A value of DateTime.MinValue (the default) means no date was chosen, and
		/// ValidateFieldsAsync then skips the DOB validator.
		/// </summary>
		public DateTime PatientDOB;

        /// <summary>
        /// Set by AddPatientByHCP to the record as read back after saving; unchanged if the save
        /// fails or the patient already exists.
        /// </summary>
        public IPatient NewPatient { get; set; }

        public AddPatientViewModel(ILocalDatabaseContext localDatabaseContext, IMessenger messenger, ILocalizeResources localizeResources)
        {
            _localDatabaseContext = localDatabaseContext;
            _messenger = messenger;
            _localizeResources = localizeResources;
        }

        /// <summary>
        /// Returns true only when no patient with the upper-cased ID exists and the save succeeds.
        /// A duplicate shows an error message and returns false. A null PatientID throws on ToUpper
        /// inside the try block, so it also returns false. HideSpinner runs on every path because
        /// exceptions are caught before it.
        /// </summary>
        public async Task<bool> AddPatientByHCP()
        {

            bool success = false;
            _messenger.ShowSpinner();
            try
            {
                IPatient patient = GetPatientFromDB(PatientID.ToUpper());
                if (patient == null)
                {
                    IPatient newpatient = Mvx.Resolve<IPatient>();
                    newpatient.PatientId = PatientID.ToUpper();
                    newpatient.FirstName = FirstName;
                    newpatient.LastName = LastName;
                    newpatient.DOB = DOB;

                    bool patientSaved = _localDatabaseContext.PatientRepository.Save(newpatient);

                    if (patientSaved)
                    {
                        success = true;
                        
						// Reads the saved row back, so NewPatient holds the stored record rather
						// than the object built above.
						NewPatient = GetPatientFromDB(PatientID.ToUpper());
                    }
                }
                else
                {
                    _messenger.ShowMessage(_localizeResources.GetResource("Error"), _localizeResources.GetResource("ErrorPatientExist"), _localizeResources.GetResource("ErrorPositiveButton"));
                }
            }
            catch (Exception)
            {
                success = false;
            }
            _messenger.HideSpinner();
            return success;
        }

        /// <summary>
        /// Treats a null or empty ID as "not found" without querying the repository.
        /// </summary>
        IPatient GetPatientFromDB(string patientid)
        {
			if (patientid!=null && !patientid.Equals(""))
            return _localDatabaseContext.PatientRepository.Get(patientid);
			else return null;
        }

        /// <summary>
        /// Runs the full validator first. Only if that passes do the first-name, last-name and DOB
        /// validators run, each only when its field is filled and every earlier check passed, so at
        /// most one message appears. For example, with a blank first name and an invalid last name,
        /// only the last-name error is shown.
        /// </summary>
        public async Task<bool> ValidateFieldsAsync()
        {
            _messenger.ShowSpinner();
            bool result = true;

            var validator = Mvx.IocConstruct<AddPatientValidator>();
            ValidationResult results = validator.Validate(this);

            result = results.IsValid;

            if (!result)
            {
                //list item 0
                _messenger.ShowMessage(_localizeResources.GetResource("Error"), results.Errors[0].ErrorMessage, _localizeResources.GetResource("ErrorPositiveButton"));
            }
            else
            {
				if (FirstName!=null && FirstName!="")
				{
	                var firstNameValidator = Mvx.IocConstruct<AddPatientFirstNameValidator>();
	                var firstNameValResult = await firstNameValidator.ValidateAsync(this);

	                result = firstNameValResult.IsValid;
	                if (!result)
	                {
	                    _messenger.ShowMessage(_localizeResources.GetResource("Error"), firstNameValResult.Errors[0].ErrorMessage, _localizeResources.GetResource("ErrorPositiveButton"));
	                }

				}
				if (result && LastName!=null && LastName!="")
				{
	                var lastNameValidator = Mvx.IocConstruct<AddPatientLastNameValidator>();
	                var lastNameValResult = await lastNameValidator.ValidateAsync(this);

	                result = lastNameValResult.IsValid;
	                if (!result)
	                {
	                    _messenger.ShowMessage(_localizeResources.GetResource("Error"), lastNameValResult.Errors[0].ErrorMessage, _localizeResources.GetResource("ErrorPositiveButton"));
	                }
				
				}
				if (result && PatientDOB!=DateTime.MinValue)
				{
	                var dobValidator = Mvx.IocConstruct<AddPatientDOBValidator>();
	                var dobResult = await dobValidator.ValidateAsync(this);

	                result = dobResult.IsValid;
	                if (!result)
	                {
	                    _messenger.ShowMessage(_localizeResources.GetResource("Error"), dobResult.Errors[0].ErrorMessage, _localizeResources.GetResource("ErrorPositiveButton"));
	                }
				}
            }

            _messenger.HideSpinner();

            return result;
        }

        /// <summary>
        /// Runs only the DOB validator, without a spinner, and shows its first error.
        /// </summary>
        public bool ValidateDateOfBirth()
        {
            bool result = true;

            var validator = Mvx.IocConstruct<AddPatientDOBValidator>();
            ValidationResult results = validator.Validate(this);

            result = results.IsValid;

            if (!result)
            {
                //list item 0
                _messenger.ShowMessage(_localizeResources.GetResource("Error"), results.Errors[0].ErrorMessage, _localizeResources.GetResource("ErrorPositiveButton"));
            }

            return result;
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }
        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public string DOB
        {
            get { return _dob; }
            set { _dob = value; }
        }

        public string PatientID
        {
            get { return _PatientID; }
            set { _PatientID = value; }
        }

		/// <summary>
		/// Shows the spinner only when DOB is set, while HideSpinner is called on every path. An
		/// exception from the validator returns false without showing a message.
		/// </summary>
		public async Task<bool> NextValidateContactInfo()
		{
			bool result=true;
			if (DOB!=null)
				_messenger.ShowSpinner();
			try
			{
				var validator = Mvx.IocConstruct<AddPatientValidator>();
				ValidationResult results = await validator.ValidateAsync(this);

				result = results.IsValid;

				if (!result)
				{
					//list item 0
					_messenger.ShowMessage(_localizeResources.GetResource("Error"), results.Errors[0].ErrorMessage, _localizeResources.GetResource("ErrorPositiveButton"));
				}
			}
			catch (Exception)
			{
				result = false;
			}
			_messenger.HideSpinner();
			return result;
		}
    }
}
