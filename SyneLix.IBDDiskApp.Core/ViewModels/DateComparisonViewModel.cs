/*
 * Prepares the header text and the assessment data for a view that compares one person's
 * assessments. LoadPatientProfile fills PatientName, FirstName and GraphPatientID, either from a
 * patient record when AppSettings.UserType is "HCP" (using a PatientID set beforehand) or from the
 * stored user otherwise. When the date of birth parses, an age in parentheses is appended to the
 * name. GetAllAssessmentsFromDB returns the assessments for a given patient id or, when none is
 * given, for the stored user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using MvvmCross.Core.ViewModels;
using System.Linq.Expressions;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using System.Globalization;

namespace  SyneLix.IBDDiskApp.Core.ViewModels
{
    public class DateComparisonViewModel : MvxViewModel
    {



        #region Private Variables

        private readonly ILocalDatabaseContext _localDatabaseContext;
        /// <summary>
        /// Backing fields for the three date labels, whose setters raise change notifications. The
        /// name and id properties raise none, so a view must read them after LoadPatientProfile
        /// returns.
        /// </summary>
        private string _RecentDate, _PastDate, _OldDate;
        #endregion

        #region Constructor

        public DateComparisonViewModel(ILocalDatabaseContext localDatabaseContext)
        {

            _localDatabaseContext = localDatabaseContext;

        }


        #endregion
        #region Properties

        public string PatientName { get; set; }
        public string FirstName { get; set; }
        public string RecentDate { get { return _RecentDate; } set { _RecentDate = value; RaisePropertyChanged(() => RecentDate); } }
        public string PatientID { get; set; }
        public string GraphPatientID { get; set; }
        public string PastDate { get { return _PastDate; } set { _PastDate = value; RaisePropertyChanged(() => PastDate); } }
        public string OldDate { get { return _OldDate; } set { _OldDate = value; RaisePropertyChanged(() => OldDate); } }

        #endregion
        #region Database operation

        /// <summary>
        /// Returns null rather than an empty list when no id is passed and no user record exists,
        /// so callers must check for null.
        /// </summary>
        public List<IAssessment> GetAllAssessmentsFromDB(string patientID = null)
        {
            List<IAssessment> assessments = null;
            if (patientID == null)
            {
                var userInfo = _localDatabaseContext.UserInfoRepository.Get();
                if (userInfo != null)
                {
                    assessments = _localDatabaseContext.AssessmentRepository.GetAssessments(userInfo.UserId).ToList();
                }
            }
            else
            {
                assessments = _localDatabaseContext.AssessmentRepository.GetAssessments(patientID).ToList();
            }
            return assessments;


        }

     
       /// <summary>
       /// Under "HCP", PatientID must be set before this is called. Any exception is swallowed,
       /// which can leave the properties only partly updated.
       /// </summary>
       public   void LoadPatientProfile()
        {
            try
            {
                if (Core.Classes.AppSettings.UserType == "HCP")
                { 
                    var patient = _localDatabaseContext.PatientRepository.Get(this.PatientID);

                    if (patient != null)
                    {
                        // The displayed name is chosen in this order: first plus last, then first
                        // alone, then last alone, then the patient id, with empty strings treated
                        // as missing. GraphPatientID gets the patient id only when some name
                        // exists and is empty otherwise.
                        if (patient.FirstName != null && patient.LastName != null &&
                            !patient.LastName.Equals("") && !patient.FirstName.Equals(""))
                        {
                            GraphPatientID = patient.PatientId;
                            PatientName = patient.FirstName + " " + patient.LastName;
                            FirstName = patient.FirstName;
                        }
                        else if (patient.FirstName != null && !patient.FirstName.Equals(""))
                        {
                            GraphPatientID = patient.PatientId;
                            PatientName = patient.FirstName;
                            FirstName = patient.FirstName;
                        }
                        else if (patient.LastName != null && !patient.LastName.Equals(""))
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
                            // A failed parse leaves dt at DateTime.MinValue, so the check below
                            // skips the age suffix. The format is fixed to dd/MM/yyyy under the
                            // invariant culture, so "31/12/2000" parses and "2000-12-31" does not.
                            DateTime.TryParseExact(patient.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt);
                            if (dt > DateTime.MinValue)
                            {
                                // Repeats the same name order with the result of
                                // HelperMethods.GetCurrentAge appended, as in "First Last(34)",
                                // with no space before the parenthesis.
                                if (patient.FirstName != null && patient.LastName != null &&
                                    !patient.LastName.Equals("") && !patient.FirstName.Equals(""))
                                {
                                    PatientName = patient.FirstName + " " + patient.LastName + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";
                                }
                                else if (patient.FirstName != null && !patient.FirstName.Equals(""))
                                {
                                    PatientName = patient.FirstName + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";

                                }
                                else if (patient.LastName != null && !patient.LastName.Equals(""))
                                {
                                    PatientName = patient.LastName + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";

                                }
                                else
                                {
                                    PatientName = patient.PatientId + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";

                                }
                            }
                        }
                    }
                }
                else
                {
                    var user = _localDatabaseContext.UserInfoRepository.Get();
                    if (user != null)
                    {

                        // For a user who is not "HCP", GraphPatientID is always empty. The name is
                        // first and last joined by a space even when one of them is null or empty,
                        // since concatenating null yields an empty string.
                        GraphPatientID = "";

                        PatientName = user.FirstName + " " + user.LastName;

                        if (user.DOB != null)
                        {
                            DateTime.TryParseExact(user.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt);
                            // The same dd/MM/yyyy rule applies; only a successfully parsed date
                            // replaces the name with the form that carries the age.
                            if (dt > DateTime.MinValue)
                            {
                                PatientName = user.FirstName + " " + user.LastName + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";
                            }
                        }

                        // FirstName is set last, so an exception in the age step leaves it at its
                        // previous value.
                        FirstName = user.FirstName;
                    }
                }
            }
            catch (Exception)
            {
            }
        }






        #endregion
       

    }
}
