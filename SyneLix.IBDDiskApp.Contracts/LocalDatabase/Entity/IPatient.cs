/*
 * Contract for a stored patient; the CSV export parses DOB as dd/MM/yyyy text.
 */
namespace SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity
{
    public interface IPatient
    {
        string PatientId { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string DOB { get; set; }
    }
}
