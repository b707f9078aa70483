/*
 * Patient id, names and date-of-birth string together with assessments held as
 * BackupAssessmentDataModel items rather than database entities.
 */
using System.Collections.Generic;

namespace SyneLix.IBDDiskApp.Core.Models
{
    public class ImportPatientInfoDataModel
    {
        public string PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DOB { get; set; }

        public List<BackupAssessmentDataModel> Assessments { get; set; }
    }
}
