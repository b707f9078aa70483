/*
 * Round-trips app data through the backup export model and JSON into the import model, then
 * restores or merges it into a newly started app folder and compares what comes back. A restore
 * clears the database, recreates it from the backup and sets a new PIN; a merge calls UpdateDB on
 * an existing user, optionally after clearing patient data. Assessments are compared as sorted
 * text rows, so only the chosen fields count. CSV export is checked for per-patient grouping and
 * oldest-first order.
 */
namespace IBDDisk.Tests
{
    public class BackupTests : AppTest
    {
        // Backup file contents as the app writes and reads them (encryption aside): export model -> JSON -> import model.
        static ImportBackupDataModel BackUp() =>
            JsonConvert.DeserializeObject<ImportBackupDataModel>(JsonConvert.SerializeObject(Vm<BackUpDataViewModel>().GetExportData()));

        /// <summary>
        /// One line per assessment with id, score, sleep area, round-trip date text and the HCP
        /// flag, sorted, so the data before and after a restore compare as plain string arrays
        /// whatever the stored order.
        /// </summary>
        static string[] Rows(string patientId) => Db.AssessmentRepository.GetAssessments(patientId)
            .Select(a => $"{a.APIID} {a.Assessment_Score} {a.Sleep} {a.Assessment_Date:o} {a.Is_Test_Takenby_HCP}").OrderBy(x => x).ToArray();

        // Overwrite import on a fresh install, as PinActivity does it, then the PIN is created (user row exists -> SavePin).
        PinViewModel RestoreOnNewDevice(ImportBackupDataModel backup)
        {
            // Starting on a new folder stands for the fresh install; everything checked afterwards
            // has to come from the backup.
            Start(NewFolder());
            var pin = Vm<PinViewModel>();
            pin.SetPin();
            // ClearDB and then CreateDB with the backup make the overwrite; SavePin and
            // ValidatePin then check that the restored user accepts the new PIN.
            Assert.True(pin.ClearDB());
            Assert.True(pin.CreateDB(backup));
            Assert.True(pin.SavePin("9876"));
            Assert.True(pin.ValidatePin("9876"));
            return pin;
        }

        [Fact]
        public void HcpBackup_RestoresUserPatientsAndAssessments()
        {
            NewHcp("1234");
            AddPatient("P1", "Ann", "Lee", "01/02/1970");
            AddPatient("P2");
            Assess(3, 5, "P1"); Assess(6, 1, "P1"); Assess(9, 2, "P2");
            var userId = User.UserId;
            var (p1, p2) = (Rows("P1"), Rows("P2"));

            var backup = BackUp();
            // The backup carries the old PIN "1234", the user type and one export entry per
            // patient, two here.
            Assert.Equal(("1234", "HCP", 2), (backup.PIN, backup.UserType, backup.ExportInfo.Count));
            RestoreOnNewDevice(backup);

            Assert.Equal((userId, "HCP"), (User.UserId, AppSettings.UserType));
            var patients = Vm<PatientsViewModel>().GetAllPatientsFromDB().OrderBy(p => p.PatientId).ToList();
            // A patient added with only an id comes back with empty first name, last name and DOB,
            // hence "P2" followed by three spaces.
            Assert.Equal(new[] { "P1 Ann Lee 01/02/1970", "P2   " }, patients.Select(p => $"{p.PatientId} {p.FirstName} {p.LastName} {p.DOB}"));
            Assert.Equal(p1, Rows("P1"));
            Assert.Equal(p2, Rows("P2"));
        }

        [Fact]
        public async Task PatientBackup_RestoresUserReminderAndAssessments()
        {
            NewPatientUser("Jane", "Doe", "15/03/1980");
            var reminder = Vm<AddReminderViewModel>();
            await reminder.GetReminder();
            reminder.SelectedDate = DateTime.Now.AddDays(5); reminder.RepeatValue = 2; reminder.SnoozeValue = 3;
            await reminder.SaveReminder();
            Assess(4, 3); Assess(8, 1);
            var (user, rows) = (User, Rows(User.UserId));

            RestoreOnNewDevice(BackUp());

            var u = User;
            Assert.Equal((user.UserId, "Patient", "Jane", "Doe", "15/03/1980"), (u.UserId, u.UserType, u.FirstName, u.LastName, u.DOB));
            Assert.Equal((user.NextAssessmentDate, "TimeToTakeAssessment", 2, 3), (u.NextAssessmentDate, u.NotificationMessage, u.RepeatValue, u.SnoozeValue));
            // Restoring a patient user is expected to schedule exactly one notification, at the
            // local time of the saved next assessment date.
            Assert.Equal(new[] { user.NextAssessmentDate.Value.LocalDateTime }, Notifier.Scheduled);
            Assert.Equal(rows, Rows(u.UserId));
        }

        [Fact]
        public void Import_IntoHcp_MergesPatients_OrReplacesThemWhenAsked()
        {
            NewHcp();
            AddPatient("P1");
            Assess(5, 1, "P1");
            var p1 = Rows("P1");
            var backup = BackUp();

            Start(NewFolder());
            NewHcp();
            AddPatient("P2");
            var p2 = Assess(2, 0, "P2");
            var pin = Vm<PinViewModel>();
            Assert.True(pin.UpdateDB(backup));
            // Importing the same backup twice must leave one P1 with its single assessment, while
            // P2 and its own assessment stay.
            Assert.True(pin.UpdateDB(backup)); // same file twice: upsert, no duplicates
            Assert.Equal(new[] { "P1", "P2" }, Vm<PatientsViewModel>().GetAllPatientsFromDB().Select(p => p.PatientId).OrderBy(x => x));
            Assert.Equal(p1, Rows("P1"));
            Assert.Equal(new[] { p2 }, Db.AssessmentRepository.GetAssessments("P2").Select(a => a.APIID));

            // After ClearPatientsData the import replaces: only P1 from the backup remains, the P2
            // assessments are gone, and the user stays an HCP.
            Assert.True(pin.ClearPatientsData());
            Assert.True(pin.UpdateDB(backup));
            Assert.Equal(new[] { "P1" }, Vm<PatientsViewModel>().GetAllPatientsFromDB().Select(p => p.PatientId));
            Assert.Empty(Db.AssessmentRepository.GetAssessments("P2"));
            Assert.Equal("HCP", User.UserType);
        }

        [Fact]
        public void Import_IntoPatient_MovesTheAssessmentsToThisUser()
        {
            NewPatientUser();
            var apiid = Assess(6, 2);
            var backup = BackUp();

            Start(NewFolder());
            NewPatientUser("Joe", "Roe");
            var own = Assess(1);
            Assert.True(Vm<PinViewModel>().UpdateDB(backup));

            var ids = Vm<HistoryViewModel>().GetAllAssessmentsFromDB().Select(a => a.APIID);
            // The imported assessment shows up in this user's history, ordered before the user's
            // own one.
            Assert.Equal(new[] { apiid, own }, ids);
        }

        [Fact]
        public void Csv_ListsEveryPatientWithTheirAssessmentsOldestFirst()
        {
            NewHcp();
            AddPatient("P1", "Ann", "Lee", "01/02/1970");
            AddPatient("P2");
            var newer = Assess(2, 1, "P1");
            var older = Assess(7, 9, "P1");

            var csv = Vm<ExportCSVViewModel>().ExportPatientInfo().OrderBy(p => p.PatientId).ToList();
            Assert.Equal(new[] { "P1 Ann Lee 01/02/1970", "P2   " }, csv.Select(p => $"{p.PatientId} {p.FirstName} {p.LastName} {p.DOB}"));
            // Each patient's assessments run oldest first: the one created with 9 comes before the
            // one with 1, with scores "70" then "20".
            Assert.Equal(new[] { older, newer }, csv[0].Assessments.Select(a => a.APIID));
            Assert.Equal(new[] { "70", "20" }, csv[0].Assessments.Select(a => a.Assessment_Score));
            // P2 has no assessments and still gets a CSV entry, with an empty list.
            Assert.Empty(csv[1].Assessments);
        }
    }
}
