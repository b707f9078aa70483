/*
 * Storage contract for assessments: read one, a patient's list or the latest for an API id; save
 * one; remove by API id, by patient or all.
 */
using System.Collections.Generic;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;

namespace SyneLix.IBDDiskApp.Contracts.LocalDatabase.Repositories
{
    public interface IAssessmentRepository
    {
        IAssessment Get();
        IEnumerable<IAssessment> GetAssessments(string patientId);
        IAssessment GetLatestAssessment(string apiId);
        bool Save(IAssessment assessment);
        bool Remove(string apiId);
        bool RemoveAllAssessments(string patientId);
        bool RemoveAll();
    }
}
