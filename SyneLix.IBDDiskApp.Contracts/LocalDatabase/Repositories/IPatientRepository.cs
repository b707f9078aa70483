/*
 * Storage contract for patients: get one with or without an id, list all, save, and remove one or
 * all.
 */
using System.Collections.Generic;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;

namespace SyneLix.IBDDiskApp.Contracts.LocalDatabase.Repositories
{
    public interface IPatientRepository
    {
        IPatient Get();
        IPatient Get(string patientId);
        IList<IPatient> GetAllPatinet();
        bool Remove(string patientId);
        bool RemoveAll();
        bool Save(IPatient patientInfo);
    }
}
