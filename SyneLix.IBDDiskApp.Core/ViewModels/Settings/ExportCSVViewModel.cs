/*
 * Builds export rows for every stored patient, each carrying names, date of birth and that
 * patient's assessments sorted oldest first. ExportPatientInfo drives the flow: it calls
 * GetAllPatientsFromDB once and GetAllAssessmentsFromDB once per patient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Core.Models;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;

namespace SyneLix.IBDDiskApp.Core.ViewModels.Settings
{
    public class ExportCSVViewModel : MvxViewModel
    {
        readonly ILocalDatabaseContext _localDatabaseContext;

        public ExportCSVViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
        }

        public List<ExportCSVDataModel> ExportPatientInfo()
        {
            List<ExportCSVDataModel> exportInfo = new List<ExportCSVDataModel>();
            var patients = GetAllPatientsFromDB();

            foreach(IPatient patient in patients)
            {
                //local variable creation
                ExportCSVDataModel info = new ExportCSVDataModel {  
                    PatientId= patient.PatientId,
                    FirstName = patient.FirstName,
                    LastName = patient.LastName,
                    DOB = patient.DOB,
                    Assessments = GetAllAssessmentsFromDB(patient.PatientId)};
                exportInfo.Add(info);

            }
            return exportInfo; 
        }

        /// <summary>
        /// ToList reads the repository result into a list, so callers can enumerate it more than
        /// once.
        /// </summary>
        public List<IPatient> GetAllPatientsFromDB()
        {  
            return _localDatabaseContext.PatientRepository.GetAllPatinet().ToList();
        }

		/// <summary>
		/// A null patientID selects the current user's assessments, or returns null when there is
		/// no user record.
		/// </summary>
		public List<IAssessment> GetAllAssessmentsFromDB(string patientID=null)
		{
			List<IAssessment> assessments = null;
			if (patientID==null) //if patientid is null we will import all the assessment
			{
			IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user!=null)
                {
                	assessments = _localDatabaseContext.AssessmentRepository.GetAssessments(user.UserId).ToList();
                }

			}
			else
			{
			assessments = _localDatabaseContext.AssessmentRepository.GetAssessments(patientID).ToList();
			}
            // Sorts in place by each DateTimeOffset's DateTime part, which is the clock time in
            // the value's own offset. For example, 10:00+02:00 sorts after 09:00+00:00. List.Sort
            // is not stable, so entries with equal dates may change order.
            if(assessments != null && assessments.Count > 0)
            {
                assessments.Sort(delegate (IAssessment x, IAssessment y)  
                {  
                     return DateTime.Compare(x.Assessment_Date.DateTime , y.Assessment_Date.DateTime);
                }); 
            }
			return assessments;
		}
    }

}
