/*
 * Manages the PIN kept on the single stored user record and rebuilds local data from an imported
 * backup. The PIN checks compare against that record; SavePin and SaveHCPData write to it; and
 * SetUserType copies its user type into the global AppSettings.UserType, which other view models
 * branch on. CreateDB rewrites the user record from a backup and then imports patients and
 * assessments, while UpdateDB merges a backup into existing data, matching patients by upper-cased
 * id and assessments by APIID. CreateDB takes its PIN from the Pin property, so Pin must be set
 * first.
 */
using System;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core.Models;
using SyneLix.IBDDiskApp.Contracts.Native;
using MvvmCross.Platform;
using System.Threading.Tasks;

namespace  SyneLix.IBDDiskApp.Core.ViewModels
{
    public class PinViewModel : MvxViewModel
    {
        #region Private Variables

        private readonly ILocalDatabaseContext _localDatabaseContext;
        private readonly IMessenger _messenger;
        private readonly ILocalizeResources _localizeResources;
        /// <summary>
        /// Backing field for Pin, whose value CreateDB and SaveHCPData write into the user record;
        /// setting Pin raises no change notification.
        /// </summary>
        private string _pin;
        #endregion

        #region Constructor

        public PinViewModel(ILocalDatabaseContext localDatabaseContext, IMessenger messenger, ILocalizeResources localizeResources)
        {
            _localDatabaseContext = localDatabaseContext;
            _messenger = messenger;
            _localizeResources = localizeResources;
        }

        #endregion

        #region Properties
        public string Pin { get { return _pin; } set { _pin = value; } }
        public string Username { get; set; }
        #endregion

        #region Database operation

        /// <summary>
        /// Returns true only when a PIN is stored, is non-empty and equals the input; a mismatch
        /// shows the localized wrong-PIN dialog. With no user record, reading PIN throws, the catch
        /// returns false and no dialog appears.
        /// </summary>
        public bool ValidatePin(string pin)
        {
            var isValid = false;
            try
            {
                var devicePin = _localDatabaseContext.UserInfoRepository.Get();
                isValid = !string.IsNullOrEmpty(devicePin.PIN) && devicePin.PIN == pin;
                if (!isValid)
                {
                    _messenger.ShowMessage(_localizeResources.GetResource("Error"), _localizeResources.GetResource("errorPinWrong"), _localizeResources.GetResource("ErrorPositiveButton"), null);
                }
              
            }
            catch (Exception)
            {
                isValid = false;
            }
            return isValid;
        }


        /// <summary>
        /// Compares the two entries of a new PIN with ordinal string equality, so two nulls count
        /// as a match. On a mismatch it shows the no-match dialog and returns false.
        /// </summary>
        public bool ValidatePinRegistration(string first,string second)
        {
          
                if (first == second)

                    return true;
                else
                {
                _messenger.ShowMessage(_localizeResources.GetResource("Error"), _localizeResources.GetResource("ErrorPinNoMatch"), _localizeResources.GetResource("ErrorPositiveButton"), null);
                return false;

                }
            }
       

        /// <summary>
        /// Copies the stored PIN into Pin; with no record, or on an exception, Pin keeps its
        /// previous value.
        /// </summary>
        public void SetPin()
        {
            try
            {
                var devicePin = _localDatabaseContext.UserInfoRepository.Get();
                if (devicePin != null)
                {
                    Pin = devicePin.PIN;
                }

            }
            catch (Exception)
            {
            }
        }
        

        /// <summary>
        /// Returns true only when a user record already exists and the repository reports a
        /// successful save. A missing record, a failed save or an exception all give false, and
        /// this method never creates a record.
        /// </summary>
        public bool SavePin(string pin)
        {
            try
            {
                var device = _localDatabaseContext.UserInfoRepository.Get();
                if (device != null)
                {
                    device.PIN = pin;
                    var save = _localDatabaseContext.UserInfoRepository.Save(device);
                    if (save)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Other code reads AppSettings.UserType, so this must run after the user record is saved;
        /// CreateDB calls it right after its own save. Without a record the global value is left as
        /// it was.
        /// </summary>
        public void SetUserType()
        {
            try
            {
                var userInfo = _localDatabaseContext.UserInfoRepository.Get();
                if (userInfo != null)
                    Core.Classes.AppSettings.UserType = userInfo.UserType;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Exceptions from ClearDatabase are turned into a false result.
        /// </summary>
        public bool ClearDB()
        {
            bool success = false;
            try
            {
                success = _localDatabaseContext.ClearDatabase();
                
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }



        /// <summary>
        /// Assessments are removed only if removing all patients succeeded, so a failed first step
        /// leaves assessments in place and returns false.
        /// </summary>
        public bool ClearPatientsData()
        {
            bool success = false;
            try
            {
               var result = _localDatabaseContext.PatientRepository.RemoveAll();
                if (result)
                    result = _localDatabaseContext.AssessmentRepository.RemoveAll();
                success = result;

            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }


        /// <summary>
        /// Branches on the type of the stored user record rather than on the backup. With no user
        /// record, reading currentUser.UserId throws and the method returns false.
        /// </summary>
        public bool UpdateDB(ImportBackupDataModel dataModel)
        {
           bool success = false;
           // success tracks only the most recent assessment save, while saveFailed remembers any
           // failure, and the result needs both. For example, saves returning true, false, true
           // leave success true and saveFailed true, so false is returned. Under "HCP" with no
           // assessment saves at all, success stays false.
           bool saveFailed = false;
            var userType = dataModel.UserType;
            try
            {



                var currentUser = _localDatabaseContext.UserInfoRepository.Get();
                var currentUserId = currentUser.UserId;
              
                if (currentUser.UserType.Equals("HCP"))
                {

                  
                    foreach (ImportPatientInfoDataModel ipModel in dataModel.ExportInfo)
                    {
                        // Ids are upper-cased both for lookup and for storage, so "p01" in the
                        // backup updates the stored patient "P01" instead of adding a second
                        // record.
                        var patient = _localDatabaseContext.PatientRepository.Get(ipModel.PatientId.ToUpper());
                        if (patient == null)
                        {
                            patient = Mvx.Resolve<IPatient>();
                            patient.PatientId= ipModel.PatientId.ToUpper();
                        }
                        patient.FirstName= ipModel.FirstName;
                        patient.LastName= ipModel.LastName;
                        patient.DOB= ipModel.DOB;

                        var patientSaved = _localDatabaseContext.PatientRepository.Save(patient);
                        // The assessments of a patient whose save returns false are skipped.
                        if (patientSaved)
                        {
                            foreach (BackupAssessmentDataModel bModel in ipModel.Assessments)
                            {
                                // An existing assessment with the same APIID is reused, so
                                // importing the same backup again overwrites records rather than
                                // duplicating them; only a newly created entity is given the
                                // backup's APIID.
                                var mAssessment = _localDatabaseContext.AssessmentRepository.GetLatestAssessment(bModel.APIID);

                                if (mAssessment == null)
                                {
                                    mAssessment = Mvx.Resolve<IAssessment>();
                                    mAssessment.APIID = bModel.APIID;
                                }
                                mAssessment.Patient_Id = bModel.Patient_Id.ToUpper();
                                mAssessment.AssessmentId = bModel.AssessmentId;
                                mAssessment.Assessment_Date = bModel.Assessment_Date;
                                mAssessment.Assessment_Score = bModel.Assessment_Score;
                                mAssessment.Abdominal_pain = bModel.Abdominal_pain;
                                mAssessment.BodyImage = bModel.BodyImage;
                                mAssessment.Edu_work = bModel.Edu_work;
                                mAssessment.Emotions = bModel.Emotions;
                                mAssessment.Energy = bModel.Energy;
                                mAssessment.Inter_Interation = bModel.Inter_Interation;
                                mAssessment.Is_Test_Takenby_HCP = bModel.Is_Test_Takenby_HCP;
                                mAssessment.IsOffline = bModel.IsOffline;
                                mAssessment.JointPain = bModel.JointPain;
                                mAssessment.Regulating_Def = bModel.Regulating_Def;
                                mAssessment.Sexual_Func = bModel.Sexual_Func;
                                mAssessment.Sleep = bModel.Sleep;
                                mAssessment.Test_Takenby = bModel.Test_Takenby;

                               var assessmentSaved = _localDatabaseContext.AssessmentRepository.Save(mAssessment);
                                success = assessmentSaved;
                                saveFailed |= !assessmentSaved;
                            }
                        }
                    }

                }
                else
                {
                 
                    foreach (ImportPatientInfoDataModel ipModel in dataModel.ExportInfo)
                    {


                        // For a user who is not "HCP", each patient entry first sets success to
                        // true, so an entry with no assessments still counts as success; an empty
                        // ExportInfo leaves success false.
                        success = true;
                        foreach (BackupAssessmentDataModel bModel in ipModel.Assessments)
                        {
                            var mAssessment = _localDatabaseContext.AssessmentRepository.GetLatestAssessment(bModel.APIID);

                            if (mAssessment == null)
                            {
                                mAssessment = Mvx.Resolve<IAssessment>();
                                mAssessment.APIID = bModel.APIID;
                            }
                            // Every imported assessment is assigned the stored user's id, whatever
                            // patient id the backup carries.
                            mAssessment.Patient_Id = currentUserId;
                            mAssessment.AssessmentId = bModel.AssessmentId;
                            mAssessment.Assessment_Date = bModel.Assessment_Date;
                            mAssessment.Assessment_Score = bModel.Assessment_Score;
                            mAssessment.Abdominal_pain = bModel.Abdominal_pain;
                            mAssessment.BodyImage = bModel.BodyImage;
                            mAssessment.Edu_work = bModel.Edu_work;
                            mAssessment.Emotions = bModel.Emotions;
                            mAssessment.Energy = bModel.Energy;
                            mAssessment.Inter_Interation = bModel.Inter_Interation;
                            mAssessment.Is_Test_Takenby_HCP = bModel.Is_Test_Takenby_HCP;
                            mAssessment.IsOffline = bModel.IsOffline;
                            mAssessment.JointPain = bModel.JointPain;
                            mAssessment.Regulating_Def = bModel.Regulating_Def;
                            mAssessment.Sexual_Func = bModel.Sexual_Func;
                            mAssessment.Sleep = bModel.Sleep;
                            mAssessment.Test_Takenby = bModel.Test_Takenby;

                            var assessmentSaved = _localDatabaseContext.AssessmentRepository.Save(mAssessment);
                            success = assessmentSaved;
                            saveFailed |= !assessmentSaved;
                        }
                    }

                }


            }
            catch (Exception)
            {
                success = false;
            }
            return success && !saveFailed;
        }

        /// <summary>
        /// Builds or overwrites the single user record from the backup and then imports its
        /// patients and assessments, taking the PIN from the Pin property. It returns true only
        /// when the user save succeeds and no assessment save fails, using the same rule as
        /// UpdateDB: the most recent save result combined with saveFailed. A backup with no
        /// assessments returns the result of the user save.
        /// </summary>
        public bool CreateDB(ImportBackupDataModel dataModel)
        {
              bool success = false;
              bool saveFailed = false;
            var userType = dataModel.UserType;
            try
            {
              
                var currentUser = _localDatabaseContext.UserInfoRepository.Get();
                if (currentUser == null) { currentUser = Mvx.Resolve<IUserInfo>(); }

                currentUser.UserId = dataModel.UserId;
                currentUser.UserType = dataModel.UserType;
                currentUser.PIN = Pin;

                currentUser.FirstName = dataModel.FirstName;
                currentUser.LastName = dataModel.LastName;
                currentUser.DOB = dataModel.DOB;
                var notifier = Mvx.Resolve<INotifier>();
                // Scheduled notifications are removed only when the existing record has a next
                // assessment date and the current global type is "Patient"; this happens before
                // the imported reminder is set.
                if (currentUser.NextAssessmentDate != null 

                    && Core.Classes.AppSettings.UserType != null && Core.Classes.AppSettings.UserType.Equals("Patient"))
                {
                    //to remove scheduled notification
                    notifier.RemoveLocalNotifications();

                }

                if (userType.Equals("Patient"))
                {
                   
                    //user settings
                    currentUser.NotificationMessage = dataModel.NotificationMessage;
                    currentUser.NextAssessmentDate = dataModel.NextAssessmentDate;
                    currentUser.SnoozeValue = dataModel.SnoozeValue;
                    currentUser.SnoozeDateTime = dataModel.SnoozeDateTime;
                    currentUser.RepeatValue = dataModel.RepeatValue;


                    // The imported date is converted to local time, and a reminder is set only
                    // when that moment is now or later, so a past date in the backup schedules
                    // nothing. currentUser.NextAssessmentDate was just copied from the same value.
                    if (dataModel.NextAssessmentDate.HasValue && dataModel.NextAssessmentDate.Value.DateTime.ToLocalTime() >= DateTime.Now)
                    {
                        notifier.SetLocalNotification(currentUser.NextAssessmentDate.Value.DateTime.ToLocalTime());
                    }

                }

            // The user record is saved before anything else is imported, and SetUserType then
            // refreshes the global user type from it. If this save fails, no patients or
            // assessments are imported and false is returned.
            success = _localDatabaseContext.UserInfoRepository.Save(currentUser);
                if (success)
                {
                    SetUserType();
                    if (userType.Equals("HCP"))
                    {
                        var patient = _localDatabaseContext.PatientRepository.Get();
                        if (patient == null)
                        {
                            patient = Mvx.Resolve<IPatient>();
                        }

                        // Patient ids from the backup are upper-cased here as in UpdateDB.
                        foreach (ImportPatientInfoDataModel ipModel in dataModel.ExportInfo)
                        {
                                patient.PatientId = ipModel.PatientId.ToUpper();
                            patient.FirstName = ipModel.FirstName;
                                patient.LastName = ipModel.LastName;
                                patient.DOB = ipModel.DOB;

                        var patientSaved= _localDatabaseContext.PatientRepository.Save(patient);
                            if (patientSaved)
                            {
                                var mAssessment = _localDatabaseContext.AssessmentRepository.Get();
                                if (mAssessment == null)
                                {
                                    mAssessment = Mvx.Resolve<IAssessment>();
                                }
                                foreach (BackupAssessmentDataModel bModel in ipModel.Assessments)
                                {
                                    mAssessment.Patient_Id = bModel.Patient_Id.ToUpper();
                                    mAssessment.APIID = bModel.APIID;
                                    mAssessment.AssessmentId = bModel.AssessmentId;
                                    mAssessment.Assessment_Date = bModel.Assessment_Date;
                                    mAssessment.Assessment_Score = bModel.Assessment_Score;
                                    mAssessment.Abdominal_pain = bModel.Abdominal_pain;
                                    mAssessment.BodyImage = bModel.BodyImage;
                                    mAssessment.Edu_work = bModel.Edu_work;
                                    mAssessment.Emotions = bModel.Emotions;
                                    mAssessment.Energy = bModel.Energy;
                                    mAssessment.Inter_Interation = bModel.Inter_Interation;
                                    mAssessment.Is_Test_Takenby_HCP = bModel.Is_Test_Takenby_HCP;
                                    mAssessment.IsOffline = bModel.IsOffline;
                                    mAssessment.JointPain = bModel.JointPain;
                                    mAssessment.Regulating_Def = bModel.Regulating_Def;
                                    mAssessment.Sexual_Func = bModel.Sexual_Func;
                                    mAssessment.Sleep = bModel.Sleep;
                                    mAssessment.Test_Takenby = bModel.Test_Takenby;

                              var assessmentSaved =  _localDatabaseContext.AssessmentRepository.Save(mAssessment);
                                    success = assessmentSaved;
                                    saveFailed |= !assessmentSaved;
                                }
                            }
                        }

                    }
                    else
                    {
                        var mAssessment = _localDatabaseContext.AssessmentRepository.Get();
                        if (mAssessment == null)
                        {
                            mAssessment = Mvx.Resolve<IAssessment>();
                        }
                        foreach (ImportPatientInfoDataModel ipModel in dataModel.ExportInfo)
                        {
                            foreach (BackupAssessmentDataModel bModel in ipModel.Assessments)
                            {
                                // Unlike the "HCP" path and UpdateDB, Patient_Id is copied as it
                                // is, without upper-casing.
                                mAssessment.Patient_Id = bModel.Patient_Id;
                                mAssessment.APIID = bModel.APIID;
                                mAssessment.AssessmentId = bModel.AssessmentId;
                                mAssessment.Assessment_Date = bModel.Assessment_Date;
                                mAssessment.Assessment_Score = bModel.Assessment_Score;
                                mAssessment.Abdominal_pain = bModel.Abdominal_pain;
                                mAssessment.BodyImage = bModel.BodyImage;
                                mAssessment.Edu_work = bModel.Edu_work;
                                mAssessment.Emotions = bModel.Emotions;
                                mAssessment.Energy = bModel.Energy;
                                mAssessment.Inter_Interation = bModel.Inter_Interation;
                                mAssessment.Is_Test_Takenby_HCP = bModel.Is_Test_Takenby_HCP;
                                mAssessment.IsOffline = bModel.IsOffline;
                                mAssessment.JointPain = bModel.JointPain;
                                mAssessment.Regulating_Def = bModel.Regulating_Def;
                                mAssessment.Sexual_Func = bModel.Sexual_Func;
                                mAssessment.Sleep = bModel.Sleep;
                                mAssessment.Test_Takenby = bModel.Test_Takenby;

                               var assessmentSaved = _localDatabaseContext.AssessmentRepository.Save(mAssessment);
                                success = assessmentSaved;
                                saveFailed |= !assessmentSaved;
                            }

                        }


                    }
                }

            }
            catch (Exception)
            {
                success = false;
            }
            return success && !saveFailed;
        }

        /// <summary>
        /// Sets up the device for an "HCP" user. It reuses the stored record or creates one with a
        /// fresh GUID as UserId, then stores the PIN and the "HCP" type. Returns true only when the
        /// repository save succeeds, and the PIN is also kept in the Pin property.
        /// </summary>
        public async Task<bool> SaveHCPData(string pin)
        {
            Pin = pin;
            var success = false;
            try
            {
                var user = _localDatabaseContext.UserInfoRepository.Get();
                if (user == null)
                {
                    user = Mvx.Resolve<IUserInfo>();
                    user.UserId = Guid.NewGuid().ToString();
                }
                user.PIN = Pin;
                user.UserType = "HCP";

                var pinSaved = _localDatabaseContext.UserInfoRepository.Save(user);
                if (pinSaved)
                {
                    success = true;
                }

            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }



        #endregion










    }
}
