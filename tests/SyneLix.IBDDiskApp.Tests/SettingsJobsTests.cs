/*
 * Drives the built app through the device API for the settings jobs, tapping views by id and
 * reading the screen dump. The jobs are fingerprint login, reminders with their alarms and
 * notifications, encrypted backup sharing and restoring on the same or another data folder, CSV
 * export, and the information screens. Setting opens a settings row by its text, Assess scores a
 * whole assessment, BackUp copies the shared file elsewhere, and LaunchIn restarts the app on
 * another folder. Tests then assert on the top activity, dialog text, alarms and shares.
 */
using Android.StandIn;
using Android.Widget;
using SyneLix.IBDDiskApp.Droid;

namespace IBDDisk.Tests
{
    // Jobs 5, 6 and 24-33 (fingerprint, reminders, backup and import, CSV export, information screens) from the
    // app's start on the device stand-in.
    public class SettingsJobsTests : DeviceTest
    {
        static string Text(string id) => Device.FindView<TextView>(id).Text;

        // Settings row of that text (the rows differ between HCP and patient).
        static void Setting(string text)
        {
            // Tab 2 holds the settings rows, as well as the fingerprint switch and the delete
            // button used further down.
            Device.Tab(2);
            // Only the dump lines that show a row's text are kept, so a row's position in this
            // list is its layoutOption index.
            var rows = Screen.Split('\n').Where(l => l.Contains("textOption=")).ToList();
            // The text is matched inside quotes, so a row is not found by a longer row that merely
            // contains it.
            Device.Tap("layoutOption", rows.FindIndex(l => l.Contains("\"" + text + "\"")));
        }

        // From an assessment start: help pages skipped, every area scored the same, submitted, result confirmed.
        static void Assess(string score)
        {
            // An assessment may open on its info activity first, and its skip is tapped only in
            // that case.
            if (Top == "AssessmnetInfoActivity")
                Device.Tap("tvSkip");
            // Ten taps, one per assessment area, all on the same score view.
            for (int i = 0; i < 10; i++)
                Device.Tap(score);
            Device.Tap("imgSubmit");
            // Closes the result confirmation, leaving the caller on the result screen.
            Device.Tap("buttonContinue");
        }

        static void AddPatient(string id, string first)
        {
            // Opens the form through the buttonAddReminder view, then fills the ID, the first name
            // and a fixed last name.
            Device.Tap("buttonAddReminder");
            Device.Type("patientID", id);
            Device.Type("patientFirstNameEditText", first);
            Device.Type("patientLastNameEditText", "Ray");
            // clickView opens the date picker, and the birth date is picked next.
            Device.Tap("clickView");
            Device.Pick(new DateTime(1990, 7, 4));
            // Callers answer the dialog that follows the save: buttonContinue goes on to an
            // assessment of the new patient, buttonCancel does not.
            Device.Tap("buttonSave");
        }

        void FingerprintOn()
        {
            Device.Tab(2);
            // Turning the switch on shows a confirmation dialog, which is closed here. Turning it
            // off, as the first test shows, raises no dialog.
            Device.Tap("fingerPrintSwitch");
            Assert.Contains("Fingerprint log-in is now turned on.", DialogText);
            Device.Tap("buttonContinue");
        }

        // The user mails the shared backup to themselves: a copy outside the app's folders.
        string BackUp()
        {
            Setting("Back up data");
            // The backup file is found through the last share the device recorded.
            var share = Device.Shares.Last();
            Assert.Equal(("application/octet-stream", "IBD Disk backup"), (share.Type, share.Subject));
            // A new GUID name on each call keeps two backups from one test apart. The mail folder
            // is created on first use.
            var copy = Path.Combine(Data, "mail", Guid.NewGuid().ToString("N") + ".ibd");
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(share.FilePath, copy);
            return copy;
        }

        // The app on another data folder (another phone).
        void LaunchIn(string folder)
        {
            // UserType is static, so it is cleared before booting, or the earlier app's value
            // would carry over into the new one.
            AppSettings.UserType = null;
            // Boots the assembly holding Setup on a folder under Data. The tests reopen "second"
            // by name, so the same name reaches the same data again.
            Device.Boot(typeof(Setup).Assembly, Path.Combine(Data, folder));
            Device.Start();
        }

        [Fact]
        public void FingerprintSwitch_OnShowsTheFingerprintButtonAtLogIn_OffHidesIt()
        {
            SignUp(hcp: true);
            FingerprintOn();
            // Restarting on the same folder leads to login, which now offers the fingerprint
            // layout.
            Launch();
            Assert.NotNull(Device.FindView("layoutFingerPrint"));
            Pin("1234");
            Device.Tab(2);
            Device.Tap("fingerPrintSwitch");
            // Switching the fingerprint off raises no dialog.
            Assert.Null(Device.TopDialog);
            Launch();
            Assert.Null(Device.FindView("layoutFingerPrint"));
        }

        [Fact]
        public void Fingerprint_LogsIn_CancelStopsTheSensor()
        {
            SignUp(hcp: false);
            FingerprintOn();
            Launch();
            Device.Tap("layoutFingerPrint");
            Assert.Contains("Touch the fingerprint sensor", DialogText);
            // After cancel a touch does nothing and the PIN screen stays on top.
            Device.Tap("cancel_button");
            Assert.False(Device.TouchFinger());
            Assert.Equal("PinActivity", Top);
            Device.Tap("layoutFingerPrint");
            Assert.True(Device.TouchFinger());
            Assert.Equal("HomeActivity", Top);
            // The home screen names the signed-up patient as "Ann Lee (".
            Assert.Contains("Ann Lee (", Screen);
        }

        // Patient: reminder in 3 days at 09:30, every 4 weeks, snooze 1 minute.
        static DateTime SetReminder()
        {
            // Three days from now at 09:30. For 1 January that is 4 January 09:30.
            var when = DateTime.Today.AddDays(3).AddHours(9).AddMinutes(30);
            Setting("Add reminder");
            Assert.Equal("AddReminderActivity", Top);
            Device.Tap("rlDate");
            // Picking a past date returns the date actually set, which is today.
            Assert.Equal(DateTime.Today, Device.Pick(DateTime.Today.AddDays(-5)));   // the picker stops at today
            Device.Tap("rlTime");
            Device.PickTime(9, 30);
            Device.Tap("rlDate");
            // The time is set between the two date picks. A date pick that reset the time would
            // give 00:00 and fail the alarm check.
            Device.Pick(when.Date);                                                    // keeps the time
            // Repeat index 1 and snooze index 0 read back as "Every 4 weeks" and "1 minute" in the
            // next test.
            Device.Select("spinnerRepeatValue", 1);
            Device.Select("spinnerSnoozeTimeValue", 0);
            Device.Tap("btnSave");
            Assert.Contains("Your reminder has been saved.", DialogText);
            Device.Tap("buttonContinue");
            return when;
        }

        [Fact]
        public void Reminder_SavesDateTimeRepeatSnooze_AndSetsTheAlarm()
        {
            SignUp(hcp: false);
            var when = SetReminder();
            Assert.Equal("HomeActivity", Top);
            // Exactly one alarm, set for the chosen moment.
            Assert.Equal(when, Device.Alarms.Single().When);
            Setting("Add reminder");
            // The reminder screen shows the date month first, with slashes.
            Assert.Equal(when.ToString("MM/dd/yyyy"), Text("tvDateValue"));
            Assert.Equal(("Every 4 weeks", "1 minute"), (Text("tvRepeatValue"), Text("tvSnoozeTimeValue")));
        }

        [Fact]
        public void Reminder_Fires_AlertAfterLogIn_SnoozeSetsANewAlarm_OkRollsTheDateOn()
        {
            SignUp(hcp: false);
            var when = SetReminder();
            // Firing the alarm posts the notification. Opening it goes through PIN login before
            // the alert shows.
            Device.FireNextAlarm();
            Assert.Contains("It is time to take your IBD Disk assessment.", Device.Notifications.Single().ToString());
            Device.OpenNotification(0);
            Assert.Equal("PinActivity", Top);
            Pin("9999");
            Assert.Contains("The PIN you entered is wrong.", DialogText);
            // button1 is the dialog's positive button, and here it closes the wrong-PIN message.
            Device.Tap("button1");
            Pin("1234");
            Assert.Contains("It is time to take your IBD Disk assessment.", DialogText);

            // The bounds are taken around the tap: the lower one just under a minute from now, the
            // upper one a minute after the tap.
            var before = DateTime.Now.AddMinutes(1).AddMilliseconds(-1);
            Device.Tap("button2");                                              // Snooze
            Assert.InRange(Device.Alarms.Single().When, before, DateTime.Now.AddMinutes(1));
            // The home screen writes dates as MM-dd-yyyy.
            Assert.Contains(when.ToString("MM-dd-yyyy"), Screen);               // the date itself stays

            Device.FireNextAlarm();
            Device.OpenNotification(0);
            Pin("1234");
            Device.Tap("button1");                                              // OK
            // OK with a 4-week repeat moves the alarm 28 days on. A reminder at 4 January 09:30
            // next fires on 1 February 09:30.
            Assert.Equal(when.AddDays(28), Device.Alarms.Single().When);
            // Switching tabs away and back reloads the home screen, so the new date is read.
            Device.Tab(1);
            Device.Tab(0);
            Assert.Contains(when.AddDays(28).ToString("MM-dd-yyyy"), Screen);
            Launch();
            Pin("1234");
            // After a restart the acknowledged reminder raises no alert again.
            Assert.Null(Device.TopDialog);
            Assert.Contains(when.AddDays(28).ToString("MM-dd-yyyy"), Screen);
        }

        [Fact]
        public void BackUp_SharesAnEncryptedFile()
        {
            SignUp(hcp: false);
            var file = BackUp();
            Assert.Equal("HomeActivity", Top);
            // The file is read as text only to check that the patient's name and PIN don't appear
            // in it in plain form.
            var text = File.ReadAllText(file);
            Assert.DoesNotContain("Ann", text);
            Assert.DoesNotContain("1234", text);
        }

        [Fact]
        public void PatientBackup_AfterDeleteAppData_OpeningTheFileBringsTheDataBack()
        {
            SignUp(hcp: false);
            Device.Tap("btnStartAssessment");
            Assess("imgSix");
            Device.Back();
            var when = SetReminder();
            var file = BackUp();
            // A file with the backup extension but other content. Opening it below must raise no
            // dialog.
            var wrong = Path.Combine(Data, "mail", "note.ibd");
            File.WriteAllText(wrong, "not a backup");

            Device.Tab(2);
            Device.Tap("buttonDeleteAppData");
            Device.Tap("buttonContinue");
            // Deleting the app data also removes the alarm.
            Assert.Empty(Device.Alarms);
            Device.Open(wrong);
            Assert.Null(Device.TopDialog);
            // The real backup asks for confirmation before replacing anything.
            Device.Open(file);
            Assert.Contains("will replace all data", DialogText);
            Device.Tap("buttonContinue");
            // The restore sets the alarm again from the saved reminder.
            Assert.Single(Device.Alarms);
            // After the restore a PIN is created anew, typed and confirmed, and that new PIN opens
            // the restored home.
            Pin("4321");
            Pin("4321");
            Assert.Equal("HomeActivity", Top);
            Assert.Contains("Ann Lee (", Screen);
            Assert.Contains(when.ToString("MM-dd-yyyy"), Screen);
            Assert.Contains("Welcome", DialogText);                            // first-time flags went with the app data
            Device.Tap("buttonContinue");
            Device.Tab(1);
            // Scoring every area with imgSix gave the 50 shown in the assessments tab.
            Assert.Contains("tvScore=\"50\"", Screen);
        }

        // HCP 1 with P001 (assessed) backs up; HCP 2 (PIN 5555, fingerprint on) has Z009.
        string TwoHcps()
        {
            SignUp(hcp: true);
            AddPatient("P001", "Bob");
            // Continue on the dialog after saving the patient starts that patient's assessment.
            Device.Tap("buttonContinue");
            Assess("imgSix");
            Device.Back();
            var file = BackUp();
            // The second folder is a fresh app. It goes through PIN creation, then the user-type
            // choice, where btnYes picks HCP, then two continue dialogs.
            LaunchIn("second");
            Pin("5555");
            Pin("5555");
            Device.Tap("btnYes");
            Device.Tap("buttonContinue");
            Device.Tap("buttonContinue");
            AddPatient("Z009", "Zed");
            // Cancel declines the assessment offer, leaving Z009 without one.
            Device.Tap("buttonCancel");
            FingerprintOn();
            return file;
        }

        [Fact]
        public void HcpBackup_OpenedByAnotherHcp_OverwritesOnYes_KeepsThatPinAndFingerprint()
        {
            var file = TwoHcps();
            LaunchIn("second");
            Device.Open(file);
            // Declining keeps the second HCP's data: PIN 5555 still logs in and Z009 is still
            // listed.
            Device.Tap("buttonCancel");   // NO
            Pin("5555");
            Device.Tab(1);
            Assert.Contains("Z009", Screen);

            LaunchIn("second");
            Device.Open(file);
            Device.Tap("buttonContinue"); // YES
            // After YES the login still offers fingerprint, and only 5555 works, although the
            // backup came from the HCP whose PIN was 1234.
            Assert.NotNull(Device.FindView("layoutFingerPrint"));
            Pin("1234");
            Assert.Contains("The PIN you entered is wrong.", DialogText);
            Device.Tap("button1");
            Pin("5555");
            Device.Tab(1);
            Assert.Contains("P001", Screen);
            Assert.DoesNotContain("Z009", Screen);
            // The first patient row opens P001, with the score from before the backup.
            Device.Tap("rlSelectPatientItem", 0);
            Assert.Contains("tvScore=\"50\"", Screen);
        }

        [Fact]
        public void PatientBackup_OpenedByAnHcp_MergesThePatient_OrReplacesThePatientsWhenTicked()
        {
            SignUp(hcp: false);
            Device.Tap("btnStartAssessment");
            Assess("imgThree");
            Device.Back();
            var file = BackUp();
            LaunchIn("second");
            SignUp(hcp: true);
            AddPatient("Z009", "Zed");
            Device.Tap("buttonCancel");

            Launch("second", file);
            // With the overwrite box clear, the patient from the backup is added next to Z009.
            Device.Tap("lbl3");           // YES, box not ticked: merge
            // The HCP still logs in with their own PIN, 1234.
            Pin("1234");
            Device.Tab(1);
            Assert.Contains("Z009", Screen);
            Assert.Contains("tvPatientFN=\"Ann Lee\"", Screen);

            Launch("second", file);
            // Ticking the box first makes the same YES replace the whole patient list.
            Device.Tap("cb_confirmation_overwrite");
            Device.Tap("lbl3");           // YES with the box: the patients replaced
            Pin("1234");
            Device.Tab(1);
            Assert.DoesNotContain("Z009", Screen);
            Device.Tap("rlSelectPatientItem", 0);
            Assert.Contains("Ann Lee", Screen);
            // Scoring every area with imgThree gave 20.
            Assert.Contains("tvScore=\"20\"", Screen);
        }

        void Launch(string folder, string open)
        {
            // Restarts on the folder and opens the file. The replace question must be on screen
            // before the caller answers it.
            LaunchIn(folder);
            Device.Open(open);
            Assert.Contains("Replace my existing data", DialogText);
        }

        [Fact]
        public void ExportCsv_ListsThePatientsAndAssessmentsInTheViewModelsOrder()
        {
            SignUp(hcp: true);
            AddPatient("P002", "Cy");
            Device.Tap("buttonContinue");
            Assess("imgThree");
            Device.Back();
            AddPatient("P001", "Bob");
            Device.Tap("buttonCancel");
            Device.Tab(1);
            // Looks up P002's row index in the dump of the patient list and opens that row. The
            // list order need not follow the order of adding.
            Device.Tap("rlSelectPatientItem", Screen.Split('\n').Where(l => l.Contains("tvPatientID=")).ToList().FindIndex(l => l.Contains("P002")));
            Device.Tap("rlStartAssessment");
            Assess("imgSix");
            Device.Back();
            Device.Back();

            Setting("Export CSV");
            var share = Device.Shares.Last();
            Assert.Equal(("text/csv", "IBD Disk patient data"), (share.Type, share.Subject));
            var lines = File.ReadAllLines(share.FilePath);
            Assert.StartsWith("Patient ID,First name,Last name,Date of birth,Date of assessment,Score,Abdominal pain,", lines[0]);
            // Expected rows come from the view model's own export. A patient without assessments
            // gives one row of ID only, and any other patient gives one row per assessment with ID
            // and score.
            var expected = Mvx.IocConstruct<ExportCSVViewModel>().ExportPatientInfo()
                .SelectMany(p => p.Assessments.Count == 0 ? new[] { p.PatientId + "," } : p.Assessments.Select(a => p.PatientId + "," + a.Assessment_Score + ",")).ToArray();
            // P002 has two assessments and P001 none, so three rows.
            Assert.Equal(3, expected.Length);
            // Each CSV line is cut to its ID column and, where present, its score column at index
            // 5, per the header. This way row order and content are compared with the view
            // model's.
            Assert.Equal(expected, lines.Skip(1).Select(l => l.Split(',')).Select(c => c[0] + "," + (c.Length > 5 ? c[5] + "," : "")).ToArray());
            // imgThree on all ten areas puts ten 2s at the end of P002's line. The birth date is
            // written as MM/dd/yyyy.
            Assert.Contains("P002,Cy,Ray,07/04/1990,", lines.Single(l => l.EndsWith(",2,2,2,2,2,2,2,2,2,2")));
        }

        [Theory]
        [InlineData(true, "Terms of use", "ProfileSettingsTemsofUseActivity", "tvTermsOfUse", 0)]
        [InlineData(true, "Privacy policy", "PrivacyNoticeActivity", "tvPrivacyNotice", 0)]
        [InlineData(true, "About the app", "AboutIBDDiskActivity", "tvDescription", 0)]
        [InlineData(true, "How to use", "HowToUseActivity", "tvMessage", 4)]
        [InlineData(false, "How to use", "HowToUseActivity", "tvMessage", 5)]
        [InlineData(true, "How to share", "HowToShareActivity", "tvMessage", 4)]
        [InlineData(false, "How to share", "HowToShareActivity", "tvMessage", 3)]
        public void InformationScreen_OpensFromSettingsWithItsText(bool hcp, string row, string activity, string textView, int pages)
        {
            // Each row opens its own activity, and the main text view's line in the dump must
            // carry at least 20 characters.
            SignUp(hcp);
            Setting(row);
            Assert.Equal(activity, Top);
            // Takes the last line for that view id, so after a swipe the page now shown is the one
            // read.
            string Line() => Screen.Split('\n').Last(l => l.StartsWith(textView + " TextView"));
            var first = Line();
            Assert.Matches("TextView \".{20,}", first);
            if (pages > 0)
            {
                // The pager counts pages from 0. For the guides, HCP and patient have different
                // page counts.
                Assert.Contains("page 0 of " + pages, Screen);
                Assert.DoesNotContain("tvTitle", Screen);   // picture pages, not the assessment help pages
                // Swipes to the last page, pages - 1, whose text must differ from the first
                // page's.
                Device.Swipe("pager", pages - 1);
                Assert.NotEqual(first, Line());
                Assert.Matches("TextView \".{20,}", Line());
            }
            Device.Back();
            Assert.Equal("HomeActivity", Top);
            // The device recorded no error during the whole flow.
            Assert.Empty(Device.Errors);
        }
    }
}
