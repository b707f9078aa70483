/*
 * Checks the store itself. Clearing the database removes the user, the patients and the
 * assessments. Data written through the view models is read back after a new start on the same
 * folder, and on a new folder holding only a copy of the Realm file.
 */
namespace IBDDisk.Tests
{
    public class StorageTests : AppTest
    {
        [Fact]
        public void ClearDatabase_RemovesUserPatientsAndAssessments()
        {
            NewHcp();
            AddPatient("P1");
            Assess(5, 0, "P1");

            Assert.True(Vm<SettingsViewModel>().ClearDB());
            Assert.Null(User);
            Assert.Empty(Vm<PatientsViewModel>().GetAllPatientsFromDB());
            Assert.Empty(Db.AssessmentRepository.GetAssessments("P1"));
            // With the user gone, the old PIN no longer logs in.
            Assert.False(Vm<PinViewModel>().ValidatePin("1234"));
        }

        [Fact]
        public void Data_SurviveARestart()
        {
            NewPatientUser();
            var apiid = Assess(4);
            var home = Environment.GetEnvironmentVariable("HOME");
            // Realm's default file sits in HOME, which Start set to this test's folder.
            var file = Path.Combine(home, "default.realm");
            Assert.True(File.Exists(file));

            void AfterRestart()
            {
                // Runs after each restart. The PIN, the user and the assessment scored 4 on every
                // area, which reads back as 40, must all come back.
                Assert.True(Vm<PinViewModel>().ValidatePin("1234"));
                Assert.Equal(("Patient", "Jane"), (User.UserType, User.FirstName));
                var result = Vm<AssessmentResultViewModel>();
                result.GetLatestAssessment(apiid);
                Assert.Equal("40", result.AssessmentScore);
            }

            Start(home);          // new container, new RealmDatabaseContext on the same folder
            AfterRestart();

            var copy = NewFolder(); // a new process reads the file: same data from a copy of the folder
            // Only the Realm file goes into the new folder, so the data must come from it alone.
            File.Copy(file, Path.Combine(copy, "default.realm"));
            Start(copy);
            AfterRestart();
        }
    }
}
