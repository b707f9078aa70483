/*
 * Holds the patient registration form and turns it into the stored user record.
 * FinishPatientRegistrationValidation checks the view model with RegistrationPatientValidator and
 * then, when a birth date was set, with DOBValidator, showing the first error through IMessenger.
 * SavePatientData writes the name, PIN, DOB string and the "Patient" type to the user record.
 * Validation and saving are separate calls, so the caller decides whether to save after a failed
 * check.
 */
using System.Threading.Tasks;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.Models;
using FluentValidation.Results;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SyneLix.IBDDiskApp.Core.Validation;
using System;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class RegistrationViewModel : MvxViewModel
    {
        private readonly IMessenger _messenger;
        private readonly ILocalDatabaseContext _localDatabaseContext;
        private readonly ILocalizeResources _localizeResources;
        private string _pin;
        private bool _isPatientRegistration;
        string _firstName;
        string _lastName;
        string _Dob;
        MvxObservableCollection<RegistrationDataModel> _registerCollection;
        /// <summary>
        /// Public field read by DOBValidator for the age check. It is separate from the DOB string,
        /// which is what SavePatientData stores.
        /// </summary>
        public DateTime PatientDOB;
        /// <summary>
        /// Backing value for CustomAlpha, starting at 0.5.
        /// </summary>
        float _customAlpha = 0.5f;


        public RegistrationViewModel(ILocalDatabaseContext localDatabaseContext,
                                     IMessenger messenger, ILocalizeResources localizeResources)
        {
            _localDatabaseContext = localDatabaseContext;
            _messenger = messenger;
            _localizeResources = localizeResources;
        }

        public MvxObservableCollection<RegistrationDataModel> RegisterCollection
        {
            get { return _registerCollection; }
            set
            {
                _registerCollection = value;
                RaisePropertyChanged(() => RegisterCollection);
            }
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

        /// <summary>
        /// DOB and Pin are set without change notifications.
        /// </summary>
        public string DOB
        {
            get { return _Dob; }
            set
            {
                _Dob = value;
            }
        }

        public string Pin
        {
            get { return _pin; }
            set { _pin = value; }
        }

        public bool IsPatientRegistration
        {
            get{return _isPatientRegistration;}
            set { _isPatientRegistration = value; }
        }

        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public string CountryCode { get; set; }

        public float CustomAlpha
        {
            get { return _customAlpha; }
            set
            {
                _customAlpha = value;
                RaisePropertyChanged(() => CustomAlpha);
            }
        }

        /// <summary>
        /// RegistrationPatientValidator runs first. DOBValidator runs only if that passes and
        /// PatientDOB has been set, so an unset PatientDOB skips the age check. Only the first
        /// error of a failing validator is shown, with dialog text from ILocalizeResources.
        /// </summary>
        public async Task<bool> FinishPatientRegistrationValidation( )
        {
            bool result = true;
            var validator = Mvx.IocConstruct<RegistrationPatientValidator>();
            var results = await validator.ValidateAsync(this);
            result = results.IsValid;
            if (!result)
            {
                _messenger.ShowMessage(_localizeResources.GetResource("Error"), results.Errors[0].ErrorMessage, _localizeResources.GetResource("ErrorPositiveButton"));
            }else
            {
                if (PatientDOB != DateTime.MinValue)
                {
                    var dobValidator = Mvx.IocConstruct<DOBValidator>();
                    var dobResults = await dobValidator.ValidateAsync(this);
                    result = dobResults.IsValid;
                    if (!result)
                    {
                        _messenger.ShowMessage(_localizeResources.GetResource("Error"), dobResults.Errors[0].ErrorMessage, _localizeResources.GetResource("ErrorPositiveButton"));
                    }
                }
            }
            return result;
        }
        
        public async Task<bool> SavePatientData(string pin)
        {
            Pin = pin;
            bool success = false;
            try
            {
                // An existing user record is updated in place; otherwise a new IUserInfo is
                // resolved from the container and given a fresh id.
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user == null)
                {
                    user = Mvx.Resolve<IUserInfo>();
                    // The id is a new GUID's 16 bytes in Base64, which is 24 characters ending in
                    // two '=' signs, with every '/', '+' and '=' removed, so it is at most 22
                    // characters long.
                    user.UserId = System.Text.RegularExpressions.Regex.Replace(System.Convert.ToBase64String(System.Guid.NewGuid().ToByteArray()), "[/+=]", "");
                }
                user.PIN = Pin;
                user.FirstName = FirstName;
                user.LastName = LastName;
                // An existing record is overwritten with the Patient type, whatever it held
                // before.
                user.UserType = "Patient";
                user.DOB = DOB;
                bool pinSaved = _localDatabaseContext.UserInfoRepository.Save(user);
                if (pinSaved)
                {
                    success = true;
                }
            }
            catch (Exception)
            {
                // Any exception thrown while reading or saving yields false.
                success = false;
            }

            return success;
        }
    }
}
