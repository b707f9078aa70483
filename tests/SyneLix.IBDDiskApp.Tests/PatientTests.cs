/*
 * Checks the patient-side view models against the Realm store that AppTest opens fresh for every
 * test. The checks cover the name and age rules of registration, saving the patient user with its
 * PIN, an HCP adding patients with ID, age and duplicate checks, and deleting a patient with their
 * assessments. Each test builds view models through Vm and drives them as the screens would. It
 * then reads the outcome back through User, the repositories, or the message keys the
 * RecordingMessenger collected.
 */
using System.Globalization;

namespace IBDDisk.Tests
{
    public class PatientTests : AppTest
    {
        [Theory]
        [InlineData("", "Doe", null, "errorFirstName")]
        [InlineData("Jane", "D@e", null, "ErrorInvalidLastName")]
        [InlineData("Jane", "Doe", -1, "errorBirthYear")]   // 18 tomorrow
        [InlineData("Jane", "Doe", 0, null)]                // 18 today
        [InlineData("Jane", "Doe", null, null)]             // date of birth is optional
        public async Task Registration_NameAndAgeRules(string first, string last, int? daysFrom18, string error)
        {
            var vm = Vm<RegistrationViewModel>();
            vm.FirstName = first; vm.LastName = last;
            // The birth date is today minus 18 years minus daysFrom18. For -1 that lands one day
            // after the date 18 years ago, so the person is still under age. For 0 it lands
            // exactly on it.
            if (daysFrom18 != null) vm.PatientDOB = DateTime.Today.AddYears(-18).AddDays(-daysFrom18.Value);

            Assert.Equal(error == null, await vm.FinishPatientRegistrationValidation());
            // A passing case must leave no message at all. A failing one must leave exactly its
            // one resource key, since KeyAsText returns keys unchanged.
            Assert.Equal(error == null ? Array.Empty<string>() : new[] { error }, Messenger.Messages);
        }

        [Fact]
        public async Task Registration_SavesThePatientUser()
        {
            var vm = Vm<RegistrationViewModel>();
            vm.FirstName = "Jane"; vm.LastName = "Doe"; vm.DOB = "15/03/1980";
            Assert.True(await vm.SavePatientData("2468"));

            var user = User;
            // The saved user must be of type Patient, carry the PIN passed to the save, and keep
            // the form's fields exactly as typed.
            Assert.Equal(("Patient", "2468", "Jane", "Doe", "15/03/1980"), (user.UserType, user.PIN, user.FirstName, user.LastName, user.DOB));
            Assert.Matches("^[A-Za-z0-9]+$", user.UserId); // base64 GUID without /+=
            // The PIN chosen during registration logs in straight away.
            Assert.True(Vm<PinViewModel>().ValidatePin("2468"));
        }

        // As AddPatientFragment's save button: id rule, the age rule if a date was picked, then the save.
        static async Task<bool> SaveFromForm(AddPatientViewModel vm, string id, DateTime? dob = null)
        {
            vm.PatientID = id; vm.FirstName = "Ann"; vm.LastName = "Lee";
            if (dob != null) { vm.PatientDOB = dob.Value; vm.DOB = dob.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture); }
            // Short-circuit order follows the screen. A failed ID check stops before the age
            // check, and the save runs only when both pass, so a failed step writes nothing.
            return await vm.NextValidateContactInfo() && (dob == null || vm.ValidateDateOfBirth()) && await vm.AddPatientByHCP();
        }

        [Fact]
        public async Task AddPatient_RejectsBadIdMinorAndDuplicate_SavesUpperCasedId()
        {
            NewHcp();
            var vm = Vm<AddPatientViewModel>();
            Assert.False(await SaveFromForm(vm, "ab-12"));
            Assert.False(await SaveFromForm(vm, ""));
            // The ID is valid here, but the person is one day short of 18 years, so only the age
            // rule fails.
            Assert.False(await SaveFromForm(vm, "ab12", DateTime.Today.AddYears(-18).AddDays(1)));
            // One message per failed save, in the order of the calls.
            Assert.Equal(new[] { "ErrorInvalidPatientID", "ErrorInvalidPatientID", "errorBirthYear" }, Messenger.Messages);
            Assert.Empty(Vm<PatientsViewModel>().GetAllPatientsFromDB());

            Assert.True(await SaveFromForm(vm, "ab12", new DateTime(1980, 3, 15)));
            // The ID typed in lower case as "ab12" is stored as "AB12".
            Assert.Equal(("AB12", "Ann", "Lee", "15/03/1980"), (vm.NewPatient.PatientId, vm.NewPatient.FirstName, vm.NewPatient.LastName, vm.NewPatient.DOB));

            Messenger.Messages.Clear();
            // A new view model with "Ab12" still hits the stored "AB12". So the duplicate check
            // works against the database and ignores case.
            Assert.False(await SaveFromForm(Vm<AddPatientViewModel>(), "Ab12"));
            Assert.Equal(new[] { "ErrorPatientExist" }, Messenger.Messages);
            Assert.Single(Vm<PatientsViewModel>().GetAllPatientsFromDB());
        }

        [Fact]
        public void DeletePatient_RemovesThemWithTheirAssessmentsOnly()
        {
            NewHcp();
            AddPatient("P1"); AddPatient("P2");
            // P1 gets two assessments dated 2 and 1 days ago, P2 one dated today. Assess returns
            // the APIID of each.
            Assess(3, 2, "P1"); Assess(4, 1, "P1");
            var kept = Assess(5, 0, "P2");

            var vm = Vm<PatientsViewModel>();
            Assert.True(vm.DeleteItemFromDB("P1"));
            Assert.Equal(new[] { "P2" }, vm.GetAllPatientsFromDB().Select(p => p.PatientId));
            Assert.Empty(Db.AssessmentRepository.GetAssessments("P1"));
            Assert.Equal(new[] { kept }, Db.AssessmentRepository.GetAssessments("P2").Select(a => a.APIID));
            // Deleting the same ID a second time reports false, since nothing is left to remove.
            Assert.False(vm.DeleteItemFromDB("P1"));
        }
    }
}
