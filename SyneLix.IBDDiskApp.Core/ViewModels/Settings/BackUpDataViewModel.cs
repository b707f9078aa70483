/*
 * Collects the local data into one ExportBackupDataModel: the user record's fields, including PIN
 * and reminder settings, plus a per-person list of details and assessments. GetExportData is the
 * entry point. It calls BackupApplicationInfo, which on the HCP path exports every patient and
 * otherwise exports the user as the only entry. Patient and assessment lists come from
 * PatientsViewModel and HistoryViewModel, created through the IoC container, not from this class's
 * own helper.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using System;
using System.Collections.Generic;
using System.Linq;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.Models;
using MvvmCross.Platform;

namespace SyneLix.IBDDiskApp.Core.ViewModels.Settings
{
    public class BackUpDataViewModel : MvxViewModel
    {
        readonly ILocalDatabaseContext _localDatabaseContext;

        public BackUpDataViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
        }

		/// <summary>
		/// With no ID, reads the assessments stored under the user's ID, or returns null when there
		/// is no user record; with an ID, queries that patient directly. The list is returned
		/// unsorted.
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
			
            return assessments;
		}

		/// <summary>
		/// Mvx.IocConstruct builds new helper view models with injected dependencies on each call.
		/// AppSettings.UserType must be set beforehand, because Equals is called on it.
		/// </summary>
		public List<ExportPatientInfoDataModel> BackupApplicationInfo()
		{
			List<ExportPatientInfoDataModel> exportInfo = new List<ExportPatientInfoDataModel>();
			var patientsViewModel = Mvx.IocConstruct<PatientsViewModel>();
			var historyViewModel = Mvx.IocConstruct<HistoryViewModel>();
			if (AppSettings.UserType.Equals("HCP")) // if user HCP
			{
				//get all patient details
				var patients = patientsViewModel.GetAllPatientsFromDB();
				foreach (IPatient patient in patients)
				{
					//local variable creation
					ExportPatientInfoDataModel info = new ExportPatientInfoDataModel
					{
						PatientId = patient.PatientId,
						FirstName = patient.FirstName,
						LastName = patient.LastName,
						DOB = patient.DOB,
						Assessments = historyViewModel.GetAllAssessmentsFromDB(patient.PatientId)
					};
					exportInfo.Add(info);

				}
			}
			else //if user patient
			{
				// On this path a user record must exist. Its UserId is exported as PatientId, and
				// assessments are fetched with null, which selects the current user's assessments.
				IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
				ExportPatientInfoDataModel info = new ExportPatientInfoDataModel
				{
					PatientId = user.UserId,
					FirstName = user.FirstName,
					LastName = user.LastName,
					DOB = user.DOB,
					Assessments = historyViewModel.GetAllAssessmentsFromDB(null)
				};
				exportInfo.Add(info);
			}
			return exportInfo;
		}

		/// <summary>
		/// Returns an empty model with ExportInfo unset when there is no user record;
		/// BackupApplicationInfo runs only when a record exists.
		/// </summary>
		public  ExportBackupDataModel GetExportData()
        {
            ExportBackupDataModel exportInfo = new ExportBackupDataModel();
            IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
			if (user !=null)
			{
				exportInfo.UserId = user.UserId;
				exportInfo.PIN = user.PIN;
				exportInfo.UserType = user.UserType;
				exportInfo.FirstName = user.FirstName;
				exportInfo.LastName = user.LastName;
				exportInfo.DOB = user.DOB;
				exportInfo.NotificationMessage = user.NotificationMessage;
				exportInfo.NextAssessmentDate = user.NextAssessmentDate;
				exportInfo.RepeatValue = user.RepeatValue;
				exportInfo.SnoozeValue = user.SnoozeValue;
				exportInfo.SnoozeDateTime = user.SnoozeDateTime;
				exportInfo.ExportInfo = BackupApplicationInfo();
			}
			return exportInfo;
        }
    }

}
