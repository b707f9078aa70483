/*
 * Reads every patient record from the local database and returns them as a list; it keeps no state
 * beyond the injected database context.
 */
using System.Collections.Generic;
using System.Linq;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;

namespace  SyneLix.IBDDiskApp.Core.ViewModels
{
    public class AssessmentPatientSearchViewModel : MvxViewModel
    {
        #region Private Variables

        private readonly ILocalDatabaseContext _localDatabaseContext;

        #endregion

        #region Constructor

        public AssessmentPatientSearchViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;

        }
        #endregion

        #region User Actions

        public List<IPatient> GetAllPatientsFromDB()
        {
            // ToList enumerates the repository sequence once, so the caller gets its own list to
            // filter or bind.
            return _localDatabaseContext.PatientRepository.GetAllPatinet().ToList();
        }

        #endregion
    }
}
