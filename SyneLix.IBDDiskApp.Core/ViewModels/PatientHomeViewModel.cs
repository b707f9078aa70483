/*
 * Loads the patient's profile, latest assessment and next assessment date from the local database
 * into bindable properties, and saves a new next assessment date. Most string and visibility
 * properties raise change notifications when set. IsFromRegistration, AssessmentResult and
 * NextAssessmentDate do not, so a bound view sees them only when it reads them again. The three
 * commands only raise a notification under their own property names. Each Load method reads the
 * user record afresh and does not depend on the others having run.
 */
using System;
using System.Linq;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core.Models;
using MvvmCross.Core.ViewModels;
using System.Globalization;
using SyneLix.IBDDiskApp.Core.Classes;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class PatientHomeViewModel : MvxViewModel
    {
        private readonly ILocalDatabaseContext _localDatabaseContext;
        private IMvxCommand _refreshCommand;
        private IMvxCommand _showScoreCommand;
        private IMvxCommand _showAssessmentCommand;
        private bool _NotificationViewVisibility;
        private bool _AssessmentResultVisibility;
        private string _PatientName;
        private string _PhoneNumber;
        private string _Email;
        private bool _isFromRegistration;
        private string _AssessmentDate;
        private string _AssessmentScore;
        private string _NextAssessmentFormattedDate;

        public PatientHomeViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
            _refreshCommand = new MvxCommand(OnCommandExecuted);
            _showScoreCommand = new MvxCommand(OnShowScoreCommandExecuted);
            _showAssessmentCommand = new MvxCommand(ShowAssessmentCommandExectuted);
        }

        public IMvxCommand RefreshCommand
        {
            get { return _refreshCommand; }
        }

        public IMvxCommand ShowScoreCommand
        {
            get { return _showScoreCommand; }
        }

        public IMvxCommand ShowAssessmentCommand
        {
            get { return _showAssessmentCommand; }
        }

        /// <summary>
        /// Each command handler raises the command's own name as a property change, and that is the
        /// only effect of executing it.
        /// </summary>
        private void OnCommandExecuted()
        {
            RaisePropertyChanged("RefreshCommand");
        }

        private void OnShowScoreCommandExecuted()
        {
            RaisePropertyChanged("ShowScoreCommand");
        }

        private void ShowAssessmentCommandExectuted()
        {
            RaisePropertyChanged("ShowAssessmentCommand");
        }


        public bool NotificationViewVisibility
        {
            get { return _NotificationViewVisibility; }
            set
            {
                _NotificationViewVisibility = value;
                RaisePropertyChanged(() => NotificationViewVisibility);
            }
        }

        public bool AssessmentResultVisibility
        {
            get { return _AssessmentResultVisibility; }
            set
            {
                _AssessmentResultVisibility = value;
                RaisePropertyChanged(() => AssessmentResultVisibility);
            }
        }

        public string PatientName
        {
            get { return _PatientName; }
            set
            {
                _PatientName = value;
                RaisePropertyChanged(() => PatientName);
            }
        }

        public string PhoneNumber
        {
            get { return _PhoneNumber; }
            set
            {
                _PhoneNumber = value;
                RaisePropertyChanged(() => PhoneNumber);
            }
        }

        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        /// <summary>
        /// Set without notification; nothing in this class reads it.
        /// </summary>
        public bool IsFromRegistration
        {
            get{return _isFromRegistration;}
            set { _isFromRegistration = value; }
        }

        public string AssessmentDate
        {
            get { return _AssessmentDate; }
            set
            {
                _AssessmentDate = value;
                RaisePropertyChanged(() => AssessmentDate);
            }
        }

       public string AssessmentScore
        {
            get { return _AssessmentScore; }
            set
            {
                _AssessmentScore = value;
                RaisePropertyChanged(() => AssessmentScore);
            }
        }
        /// <summary>
        /// Filled by LoadLatestAssessment without a notification, so the AssessmentResultVisibility
        /// change set right after it is what a view hears.
        /// </summary>
        public IAssessment AssessmentResult { get; set; }

        /// <summary>
        /// Filled by LoadNextAssessmentDate as a plain DateTime with the offset dropped.
        /// </summary>
        public DateTime NextAssessmentDate { get; set; }

        /// <summary>
        /// Not assigned anywhere in this class.
        /// </summary>
        public string NextAssessmentFormattedDate
        {
            get { return _NextAssessmentFormattedDate; }
            set
            {
                _NextAssessmentFormattedDate = value;
                RaisePropertyChanged(() => NextAssessmentFormattedDate);
            }
        }

        /// <summary>
        /// Builds PatientName from the first and last name and appends the age in brackets when DOB
        /// parses; for example, a DOB giving age 42 yields "First Last (42)". Any exception is
        /// swallowed, which can leave the properties partly updated.
        /// </summary>
        public void LoadPatientProfile()
        {
            try
            {
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user != null)
                {
                    if (user.DOB != null)
                    {
                        
                        string dateString = user.DOB;
                        // For country code MA, the DOB digits go through ReplaceArabicNumerals
                        // before parsing with the fixed dd/MM/yyyy pattern.
                        if (AppSettings.CountryCode == "MA")
                        {
                            dateString = HelperMethods.ReplaceArabicNumerals(user.DOB);
                        }
                        
                        // A failed TryParseExact leaves dob at DateTime.MinValue, which the check
                        // below treats as no usable DOB.
                        DateTime.TryParseExact(dateString, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dob);
                        // For GB, AU and NZ, the raw DOB string is parsed again with the same
                        // pattern, overwriting the first result.
                        if (AppSettings.CountryCode == "GB" || AppSettings.CountryCode == "AU" || AppSettings.CountryCode == "NZ")
                        {
                            DateTime.TryParseExact(user.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dob);
                        }
                        if (dob > DateTime.MinValue)
                            PatientName = user.FirstName + " " + user.LastName + " (" + HelperMethods.GetCurrentAge(dob).ToString() + ")";
                        else
                            PatientName = user.FirstName + " " + user.LastName;
                    }
                    else
                        PatientName = user.FirstName + " " + user.LastName;
                    Email = user.EmailAddress;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Picks the assessment with the latest Assessment_Date in local time. With no user stored,
        /// AssessmentResult and its visibility keep their previous values; with no assessments,
        /// both are cleared. This method has no try/catch, so repository errors reach the caller.
        /// </summary>
        public void LoadLatestAssessment()
        {
            IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
            if (user != null)
            {
                var assessements = _localDatabaseContext.AssessmentRepository.GetAssessments(user.UserId).ToList();
                if (assessements != null && assessements.Any())
                {
                    var latestAssessment = assessements.OrderByDescending(cc => cc.Assessment_Date.LocalDateTime).FirstOrDefault();
                    if (latestAssessment != null)
                    {
                        AssessmentResult = latestAssessment;
                        AssessmentResultVisibility = true;
                    }
                    else
                    {
                        AssessmentResult = null;
                        AssessmentResultVisibility = false;
                    }
                }
                else
                {
                    AssessmentResult = null;
                    AssessmentResultVisibility = false;
                }
            }
        }

        /// <summary>
        /// Returns true and shows the notification view only when a next date is stored. With no
        /// date it hides the view and returns false; with no user it returns false and changes
        /// nothing.
        /// </summary>
        public bool LoadNextAssessmentDate()
        {
            bool result = false;
            IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
            if (user != null)
            {
                if (user.NextAssessmentDate != null)
                {
                    result = true;
                    NotificationViewVisibility = true;
                    NextAssessmentDate = user.NextAssessmentDate.Value.DateTime;
                }
                else
                {
                    result = false;
                    NotificationViewVisibility = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the date to UTC before storing it, so a date whose Kind is Local or Unspecified
        /// is treated as local time and shifted by the device's offset. Returns false when no user
        /// is stored, the save fails or an exception is thrown.
        /// </summary>
        public bool SaveNextAssessmentDate(DateTime date)
        {
            bool result = false;

            try
            {
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user != null)
                {
                    user.NextAssessmentDate = date.ToUniversalTime();
                    bool saved = _localDatabaseContext.UserInfoRepository.Save(user);
                    if (saved)
                    {
                        result = true;
                    }
                }
            }
            catch(Exception)
            {
                result = false;
            }

            return result;
        }
    }
}
