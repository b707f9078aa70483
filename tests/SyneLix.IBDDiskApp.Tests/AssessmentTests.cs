/*
 * Drives the assessment, result, history and comparison view models through the shared test base
 * and checks what is stored and loaded back: the ten area scores and their total, whose assessment
 * it is and who took it, the patient header, the history order and deletion. Each test first
 * starts its own user, either an HCP with patients or a patient user.
 */
using System.Globalization;

namespace IBDDisk.Tests
{
    public class AssessmentTests : AppTest
    {
        /// <summary>
        /// Birth date 40 years and one day before today in dd/MM/yyyy, so the 40th birthday has
        /// just passed and the header is expected to read "(40)".
        /// </summary>
        static readonly string Dob40 = DateTime.Today.AddYears(-40).AddDays(-1).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

        [Theory]
        [InlineData("Patient")]
        [InlineData("HCP")]
        public async Task Submit_SavesTheTenAreasAndTheirTotal_ForTheRightPerson(string userType)
        {
            // Both branches then set PatientID to "P1", yet for a patient user the stored
            // Patient_Id is expected to be the user's own id.
            if (userType == "HCP") { NewHcp(); AddPatient("P1"); } else NewPatientUser();
            var vm = Vm<AssessmentViewModel>();
            vm.PatientID = "P1";
            vm.ABDOMINALPAIN = 1; vm.REGULATINGDEFECATION = 2; vm.INTERPERSONALINTERACTIONS = 3; vm.EDUCATIONANDWORK = 4; vm.SLEEP = 5;
            vm.ENERGY = 6; vm.EMOTIONS = 7; vm.BODYIMAGE = 8; vm.SEXUALFUNCTIONS = 9; vm.JOINTPAIN = 10;
            var before = DateTimeOffset.UtcNow;
            Assert.True(await vm.SubmitAssessment());

            var a = Db.AssessmentRepository.GetLatestAssessment(vm.APIID);
            // The areas 1 to 10 add up to 55, and the total is kept as text.
            Assert.Equal("55", a.Assessment_Score);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, new[] { a.Abdominal_pain, a.Regulating_Def, a.Inter_Interation,
                a.Edu_work, a.Sleep, a.Energy, a.Emotions, a.BodyImage, a.Sexual_Func, a.JointPain });
            Assert.Equal(userType == "HCP" ? "P1" : User.UserId, a.Patient_Id);
            Assert.Equal((userType == "HCP", User.UserId), (a.Is_Test_Takenby_HCP, a.Test_Takenby));
            // before is taken ahead of the submit, so the stored date must fall between it and the
            // moment after.
            Assert.InRange(a.Assessment_Date, before, DateTimeOffset.UtcNow);
        }

        [Fact]
        public void Result_LoadsAreasScoreAndPatientHeader_ThenDeletes()
        {
            NewHcp();
            AddPatient("P1", "Ann", "Lee", Dob40);
            var id = Assess(7, 0, "P1");

            var vm = Vm<AssessmentResultViewModel>();
            vm.GetLatestAssessment(id);
            // Assess with 7 gives 7 in the areas checked here and a total of "70", ten areas times
            // 7.
            Assert.Equal(("70", 7, 7, "P1"), (vm.AssessmentScore, vm.ABDOMINALPAIN, vm.JOINTPAIN, vm.PatientID));
            vm.LoadPatientProfile();
            Assert.Equal(("Ann Lee(40)", "P1", "Ann"), (vm.PatientName, vm.GraphPatientID, vm.FirstName));

            Assert.True(vm.DeleteItemFromDB(id));
            var gone = Vm<AssessmentResultViewModel>();
            gone.GetLatestAssessment(id);
            // Loading an id that no longer exists leaves mAssessment null and the areas at -1.
            Assert.Null(gone.mAssessment);
            Assert.Equal(-1, gone.SLEEP);
        }

        [Fact]
        public void History_IsOldestFirst_AndDeleteRemovesOne()
        {
            NewPatientUser();
            var recent = Assess(1, 10);
            var oldest = Assess(2, 30);
            var middle = Assess(3, 20);

            var vm = Vm<HistoryViewModel>();
            // The history is expected in the order 30, 20, 10 of the second argument, not the
            // order of creation.
            Assert.Equal(new[] { oldest, middle, recent }, vm.GetAllAssessmentsFromDB().Select(a => a.APIID));
            Assert.True(vm.DeleteItemFromDB(middle));
            // Deleting the same id again finds nothing and returns false.
            Assert.False(vm.DeleteItemFromDB(middle));
            Assert.Equal(new[] { oldest, recent }, vm.GetAllAssessmentsFromDB().Select(a => a.APIID));
        }

        [Fact]
        public void Comparison_GetsOnlyThatPatientsAssessments_AndHeader()
        {
            NewHcp();
            AddPatient("P1", "Ann", "Lee", Dob40);
            AddPatient("P2");
            var mine = new[] { Assess(1, 30, "P1"), Assess(2, 20, "P1"), Assess(3, 10, "P1") };
            Assess(4, 5, "P2");

            var vm = Vm<DateComparisonViewModel>();
            vm.PatientID = "P1";
            var list = vm.GetAllAssessmentsFromDB("P1");
            // Both sides are sorted, so only the set of ids counts, and the P2 assessment must be
            // absent.
            Assert.Equal(mine.OrderBy(x => x), list.Select(a => a.APIID).OrderBy(x => x));
            Assert.Equal("20", list.Single(a => a.APIID == mine[1]).Assessment_Score);
            vm.LoadPatientProfile();
            Assert.Equal(("Ann Lee(40)", "P1", "Ann"), (vm.PatientName, vm.GraphPatientID, vm.FirstName));
        }
    }
}
