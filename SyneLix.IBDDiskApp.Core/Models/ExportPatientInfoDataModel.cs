/*
 * Same shape as ExportCSVDataModel: a patient's id, names and date-of-birth string with a list of
 * assessment entities, and no behaviour.
 */
using System.Collections.Generic;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;

namespace SyneLix.IBDDiskApp.Core.Models
{
    public class ExportPatientInfoDataModel
    {
        public string PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DOB { get; set; }

        public List<IAssessment> Assessments { get; set; }
    }
}
