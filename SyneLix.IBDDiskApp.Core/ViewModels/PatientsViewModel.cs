/*
 * Manages the local patient list. The constructor reads the stored user to fill HCPID,
 * GetAllPatientsFromDB lists every stored patient, and DeleteItemFromDB removes a patient together
 * with that patient's assessments.
 */
using System.Collections.Generic;
using System.Linq;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Contracts.Native;
using MvvmCross.Platform;

namespace  SyneLix.IBDDiskApp.Core.ViewModels
{
    public class PatientsViewModel : MvxViewModel
    {
        #region Private Variables

        private readonly ILocalDatabaseContext _localDatabaseContext;

        #endregion

        #region Constructor
        /// <summary>
        /// The database is read during construction; HCPID stays null when no user record exists.
        /// </summary>
        public PatientsViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
            var userInfo = _localDatabaseContext.UserInfoRepository.Get();
            if (userInfo != null)
                HCPID = userInfo.UserId;

        }
        #endregion

        #region Properties

        public string PatientID { get; set; }
        public string HCPID { get; set; }
        public bool IsActive { get; set; }
        public List<IPatient> Patients = new List<IPatient>();
        public List<IPatient> SearchedPatientList = new List<IPatient>();

        #endregion
        #region User Actions
        #region Patients

        public List<IPatient> GetAllPatientsFromDB()
        {
            return _localDatabaseContext.PatientRepository.GetAllPatinet().ToList();
        }

        /// <summary>
        /// Assessments are removed only after the patient removal succeeds, and the returned value
        /// reflects the patient removal alone.
        /// </summary>
        public bool DeleteItemFromDB(string patientID)
        {
            var removed = _localDatabaseContext.PatientRepository.Remove(patientID);
            if (removed)
            {

            removed = _localDatabaseContext.AssessmentRepository.RemoveAllAssessments(patientID);
            return true;
            }
            else
                return false;
        }

        #endregion




        #endregion
    }
}
