/*
 * Records one completed assessment. The UI fills the ten public area scores and then calls
 * SubmitAssessment, which builds an IAssessment entity, sums the scores into a total and saves it
 * through the local database while a spinner is shown. Whose assessment it is depends on the
 * global AppSettings.UserType: under "HCP" the PatientID set by the caller is used, otherwise the
 * stored user's id is used. The generated APIID is copied back into the APIID property so the
 * caller can locate the record just saved.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Contracts.Native;
using MvvmCross.Platform;
using System;
using System.Threading.Tasks;
using  SyneLix.IBDDiskApp.Core.Models;
using  SyneLix.IBDDiskApp.Core.Classes;


namespace  SyneLix.IBDDiskApp.Core.ViewModels
{
    public class AssessmentViewModel : MvxViewModel
    {
        #region Private Variables

        private readonly IMessenger _messenger;
        private readonly ILocalDatabaseContext _localDatabaseContext;
        private readonly ILocalizeResources _localizeResources;
        private IMvxCommand _refreshCommand;
        private MvxObservableCollection<AssessmentDataModel> _assessmentCollection;
        #endregion

        #region Constructor

        public AssessmentViewModel(ILocalDatabaseContext localDatabaseContext, IMessenger messenger, ILocalizeResources localizeResources)
        {
            
            _localDatabaseContext = localDatabaseContext;
            this._messenger = messenger;
            this._localizeResources = localizeResources;

            // Running the refresh command only raises a change notification named
            // "ShowScoreCommand" and does no loading of its own.
            this._refreshCommand = new MvxCommand(OnCommandExecuted);
        }

        private void OnCommandExecuted()
        {
            RaisePropertyChanged("ShowScoreCommand");
        }
        #endregion

        #region Properties
        public IMvxCommand RefreshCommand { get { return _refreshCommand; } }

        public MvxObservableCollection<AssessmentDataModel> AssessmentCollection
        {
            get { return _assessmentCollection; }
            set { _assessmentCollection = value;
                RaisePropertyChanged(() => AssessmentCollection);
            }
        }
        public string PatientID { get; set; }
        public string APIID { get; set; }
        /// <summary>
        /// Each area score starts at -1, and that value is saved and summed for any area the UI
        /// never sets; with all ten untouched the total is -10.
        /// </summary>
        public int EDUCATIONANDWORK = -1;
        public int SLEEP = -1;
        public int ENERGY = -1;
        public int EMOTIONS = -1;
        public int BODYIMAGE = -1;
        public int SEXUALFUNCTIONS = -1;
        public int JOINTPAIN = -1;
        public int ABDOMINALPAIN = -1;
        public int REGULATINGDEFECATION = -1;
        public int INTERPERSONALINTERACTIONS = -1;

      
        #endregion

        #region User Actions
        #region Database operation

        /// <summary>
        /// Returns true only when the repository reports a successful save. A false save or any
        /// exception, including one from a null AppSettings.UserType, shows the same localized
        /// error dialog and returns false. The spinner is hidden on both paths because the catch
        /// does not rethrow.
        /// </summary>
        public async Task<bool> SubmitAssessment()
        {
            bool success = false;
            _messenger.ShowSpinner();
            try
            {

                IAssessment mAssessment = Mvx.Create<IAssessment>();
                var currentUser = GetUserInfo();
                if (AppSettings.UserType.Equals("HCP"))
                {
                    mAssessment.Patient_Id = PatientID;
                }
                else
                {
                    // With no stored user record GetUserInfo yields null, and Patient_Id is left
                    // unset here.
                    if (currentUser != null)
                        mAssessment.Patient_Id = currentUser.UserId;

                }


                if (AppSettings.UserType.Equals("HCP"))
                {
                    mAssessment.Is_Test_Takenby_HCP = true;
                }
                else
                {
                    mAssessment.Is_Test_Takenby_HCP = false;
                }

                // The taker is the stored user under both user types, so under "HCP" the patient
                // and the taker are different ids.
                if (currentUser != null)
                    mAssessment.Test_Takenby = currentUser.UserId;

                mAssessment.APIID = Guid.NewGuid().ToString();
                APIID = mAssessment.APIID;
                mAssessment.Assessment_Date = DateTime.UtcNow;
                // For example, scores 2, 1, 0, 3, 2, 1, 0, 1, 2, 3 are stored as "15".
                mAssessment.Assessment_Score = GetTotalScore().ToString() ?? "";

                mAssessment.Abdominal_pain = ABDOMINALPAIN;
                mAssessment.Regulating_Def = REGULATINGDEFECATION;
                mAssessment.BodyImage = BODYIMAGE;
                mAssessment.Emotions = EMOTIONS;
                mAssessment.Energy = ENERGY;
                mAssessment.Edu_work = EDUCATIONANDWORK;
                mAssessment.Inter_Interation = INTERPERSONALINTERACTIONS;
                mAssessment.Sexual_Func = SEXUALFUNCTIONS;
                mAssessment.Sleep = SLEEP;
                mAssessment.JointPain = JOINTPAIN;




                mAssessment.AssessmentId = "0";
                mAssessment.IsOffline = true;


                var assessmentSaved = _localDatabaseContext.AssessmentRepository.Save(mAssessment);
                if (assessmentSaved)
                    success = true;
                else
                    _messenger.ShowMessage(_localizeResources.GetResource("Error"), _localizeResources.GetResource("AssessmentNotSubmitted"), _localizeResources.GetResource("ErrorPositiveButton"), null);


            }
            catch (Exception)
            {
                success = false;
                _messenger.ShowMessage(_localizeResources.GetResource("Error"), _localizeResources.GetResource("AssessmentNotSubmitted"), _localizeResources.GetResource("ErrorPositiveButton"), null);
            }
            _messenger.HideSpinner();
            return success;
        }



        private int GetTotalScore()
        {
            // A plain sum of all ten fields, so each -1 default lowers the total by one.
            return ABDOMINALPAIN + SLEEP + EDUCATIONANDWORK + BODYIMAGE + SEXUALFUNCTIONS + EMOTIONS + ENERGY + INTERPERSONALINTERACTIONS + REGULATINGDEFECATION + JOINTPAIN;
        }



        /// <summary>
        /// Any repository exception becomes null, so callers must treat null as "no user".
        /// </summary>
        public IUserInfo GetUserInfo()
        {
            try
            {
                return _localDatabaseContext.UserInfoRepository.Get();
            }
            catch (Exception)
            {
                return null;
            }
        }






        #endregion






        #endregion

    }
}
