/*
 * Plain holder for a new patient's id, names, birth-date string, email address and an IsSendInvite
 * flag.
 */
namespace SyneLix.IBDDiskApp.Core.Models
{
    public class NewPatientDataModel
    {
        public string PatientID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Dob { get; set; }
        public string EmailAddress { get; set; }
        public bool IsSendInvite { get; set; }
    }
}
