/*
 * Single entry point to the local database: one repository per entity type, plus ClearDatabase,
 * which reports success as a bool.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Repositories;

namespace SyneLix.IBDDiskApp.Contracts.LocalDatabase
{
    public interface ILocalDatabaseContext
    {
        IUserInfoRepository UserInfoRepository { get; }
        IAssessmentRepository AssessmentRepository { get; }
        IPatientRepository PatientRepository { get; }
        bool ClearDatabase();
    }
}
