/*
 * Loads the newest stored assessment for an identifier and exposes its ten domain scores, overall
 * score and formatted date to the view, then builds a display name for the person assessed. On the
 * HCP path, GetLatestAssessment has to run before LoadPatientProfile, because the profile lookup
 * uses the PatientID it fills in. On the other path, the name comes from the single stored user
 * record instead. Both loaders swallow exceptions, so a failure leaves earlier field values in
 * place rather than raising an error.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using SyneLix.IBDDiskApp.Core.Classes;
using System.Globalization;

namespace SyneLix.IBDDiskApp.Core.ViewModels.Assessment
{
    public class AssessmentResultViewModel : MvxViewModel
    {
        /// <summary>
        /// Each domain score starts at -1 and stays -1 when GetLatestAssessment finds no
        /// assessment.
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
        readonly ILocalDatabaseContext _localDatabaseContext;
        /// <summary>
        /// Set to null when loading throws, so callers can check it to see whether a load
        /// succeeded.
        /// </summary>
        public IAssessment mAssessment;

        public AssessmentResultViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
        }

        public string PatientID { get; set; }
        private string _DateTimeFormatted;
        public string DateTimeFormatted
        {
            get { return _DateTimeFormatted; }
            set
            {
                _DateTimeFormatted = value;
                RaisePropertyChanged(() => DateTimeFormatted);
            }
        }
        public string GraphPatientID { get; set; }
        private string _AssessmentScore;
        public string AssessmentScore
        {
            get { return _AssessmentScore; }
            set 
            {
                _AssessmentScore = value; 
                RaisePropertyChanged(() => AssessmentScore);
            }
        }
		public DateTime AssessmentDate { get; set; }

        public string PatientName
        {
            get;set;
        }
		private string _firstName;
        public string FirstName
        {
            get { return _firstName;}
            set { _firstName = value; }
        }
			

		/// <summary>
		/// Copies the repository's newest assessment for apiid into the fields one by one. A null
		/// result changes nothing. If an exception is thrown, only mAssessment is cleared, and any
		/// fields already copied keep their new values.
		/// </summary>
		public void GetLatestAssessment(string apiid)
        {
            try
            {
                mAssessment = _localDatabaseContext.AssessmentRepository.GetLatestAssessment(apiid);

                if (mAssessment != null)
                {
                    EDUCATIONANDWORK = mAssessment.Edu_work;
                    SLEEP = mAssessment.Sleep;
                    ENERGY = mAssessment.Energy;
                    EMOTIONS = mAssessment.Emotions;
                    BODYIMAGE = mAssessment.BodyImage;
                    SEXUALFUNCTIONS = mAssessment.Sexual_Func;
                    JOINTPAIN = mAssessment.JointPain;
                    ABDOMINALPAIN = mAssessment.Abdominal_pain;
                    REGULATINGDEFECATION = mAssessment.Regulating_Def;
                    INTERPERSONALINTERACTIONS = mAssessment.Inter_Interation;
                    PatientID = mAssessment.Patient_Id;
                    AssessmentScore = mAssessment.Assessment_Score;
                    // With the flag set, the text uses the invariant culture, so its layout does
                    // not follow the device locale; otherwise the current culture decides the
                    // format.
                    if (AppSettings.IsNWASelected)
                    {
                        DateTimeFormatted = mAssessment.Assessment_Date.ToLocalTime().ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        DateTimeFormatted = mAssessment.Assessment_Date.ToLocalTime().ToString();
                    }
					// Keeps the same instant as a local DateTime for callers that need a value
					// rather than text.
					AssessmentDate = mAssessment.Assessment_Date.LocalDateTime;
                }
            }
            catch(Exception)
            {
                mAssessment = null;
            }
           
        }

        /// <summary>
        /// On the HCP path this depends on PatientID already being set by GetLatestAssessment; an
        /// unknown patient leaves the name fields unchanged.
        /// </summary>
        public void LoadPatientProfile()
        {
            try
            {
                if (AppSettings.UserType == "HCP")
                {
                    IPatient patient = _localDatabaseContext.PatientRepository.Get(PatientID);
                    if (patient != null)
                    {
						// Chooses the display name in this order: first plus last, first only,
						// last only, then the patient ID. FirstName follows the same choice, and
						// GraphPatientID is blank only in the last case. For example, FirstName
						// null and LastName "Smith" gives PatientName "Smith".
						if (patient.FirstName!=null && patient.LastName!=null && !patient.LastName.Equals("")&& !patient.FirstName.Equals(""))
						{
							GraphPatientID = patient.PatientId;
							PatientName = patient.FirstName + " " + patient.LastName;
							FirstName = patient.FirstName;
						}
						else if (patient.FirstName!=null&& !patient.FirstName.Equals(""))
						{
							GraphPatientID = patient.PatientId;
							PatientName = patient.FirstName;
							FirstName = patient.FirstName;
						}
	                    else if (patient.LastName!=null&& !patient.LastName.Equals(""))
						{
							GraphPatientID = patient.PatientId;
							PatientName = patient.LastName;
							FirstName = patient.LastName;
						}
						else
						{
							GraphPatientID = "";
							PatientName = patient.PatientId;
							FirstName = patient.PatientId;
						}
                        
						if (patient.DOB != null)
                        {
							// TryParseExact leaves pDOB at DateTime.MinValue when the text is not
							// in dd/MM/yyyy form, so the check below skips the age. For example,
							// "31/12/1990" parses but "1990-12-31" does not.
							DateTime.TryParseExact(patient.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime pDOB);
                            if(pDOB > DateTime.MinValue)
                            {
								// Repeats the same name choice with the age appended in
								// parentheses and no space, e.g. "Ann Lee(34)".
								if (patient.FirstName != null && patient.LastName != null && !patient.LastName.Equals("") && !patient.FirstName.Equals(""))
								{
									PatientName = patient.FirstName + " " + patient.LastName + "(" + HelperMethods.GetCurrentAge(pDOB).ToString() + ")";
								}
								else if (patient.FirstName != null && !patient.FirstName.Equals(""))
								{
									PatientName = patient.FirstName + "(" + HelperMethods.GetCurrentAge(pDOB).ToString() + ")";
								}
								else if (patient.LastName != null && !patient.LastName.Equals(""))
								{
									PatientName = patient.LastName + "(" + HelperMethods.GetCurrentAge(pDOB).ToString() + ")";
								}
								else
								{
									PatientName = patient.PatientId + "(" + HelperMethods.GetCurrentAge(pDOB).ToString() + ")";
								}
                            }
                        }

                    }
                }
                else
                {
                    // For a non-HCP user, the single user record supplies the name. Its two parts
                    // are joined with a space even if one is null or empty, and GraphPatientID
                    // stays blank.
                    IUserInfo userInfo = _localDatabaseContext.UserInfoRepository.Get();
                    if (userInfo != null)
                    {
                        GraphPatientID = "";
                        PatientName = userInfo.FirstName + " " + userInfo.LastName;
                        if (userInfo.DOB != null)
                        {
							DateTime.TryParseExact(userInfo.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime uDOB);
                            if (uDOB > DateTime.MinValue)
                            {
                                PatientName = userInfo.FirstName + " " + userInfo.LastName + "(" + HelperMethods.GetCurrentAge(uDOB).ToString() + ")";
                            }
                        }
						FirstName = userInfo.FirstName;
                    }
                }
               
            }
            catch(Exception)
            {
              
            
            }
        }
        /// <summary>
        /// Returns the repository's removal result as is; exceptions from Remove are not caught
        /// here.
        /// </summary>
        public bool DeleteItemFromDB(string apiid)
        {
            bool success = _localDatabaseContext.AssessmentRepository.Remove(apiid);
            if(success)
                return true;
            else
                return false;
        }

    }
}
