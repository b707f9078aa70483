/*
 * Plain implementation of IPatient: four auto-properties with no checks, so any value, null
 * included, is stored as given.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;

namespace SyneLix.IBDDiskApp.Data.Realm.DTOs
{
    public class Patient : IPatient
    {
        public string PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DOB { get; set; }
    }
}
