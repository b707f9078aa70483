/*
 * Drives the HCP side of the app end to end on the device. Each test starts from a fresh data
 * folder through the base class and signs up as an HCP. It then taps, types, swipes and picks
 * dates by view id, and reads results back from the screen text, the top activity's name and the
 * top dialog. AddPatient, TakeAssessment and HcpWithTwoPatients are shared steps that tests chain
 * in that order: patients are added, then assessed, then browsed, searched or deleted. Ids and
 * Rows turn the screen text into one value per row, so list order and filtering compare as arrays,
 * and each test ends by checking the device recorded no app exceptions.
 */
using Android.StandIn;

namespace IBDDisk.Tests
{
    // Jobs 19-23 (HCP: add a patient, browse and search patients, delete a patient, find a patient to assess,
    // HCP home) from the app's start on the device stand-in.
    public class HcpJobsTests : DeviceTest
    {
        // Opens AddPatientFragment with the given button and fills it in; the date through its date picker.
        static void AddPatient(string openWith, string id, string first = null, string last = null, DateTime? dob = null)
        {
            // A null name or date is simply not typed, so that field keeps whatever the form
            // showed; the date is set only through the picker that clickView opens.
            Device.Tap(openWith);
            Device.Type("patientID", id);
            if (first != null) Device.Type("patientFirstNameEditText", first);
            if (last != null) Device.Type("patientLastNameEditText", last);
            if (dob != null)
            {
                Device.Tap("clickView");
                Device.Pick(dob.Value);
            }
            // Saving ends either on an error alert, which callers close with button1, or on the
            // added-patient alert asking whether to assess now, which callers answer themselves.
            Device.Tap("buttonSave");
        }

        // From the "assess now" step: the help pages skipped, the patient checked, every area scored 5, submitted.
        static void TakeAssessment(string patient)
        {
            // The help pages come up only before the first assessment after sign-up, so this step
            // may or may not be there.
            if (Top == "AssessmnetInfoActivity")
                Device.Tap("tvSkip");
            Assert.Equal("AssessmentActivity", Top);
            // On the assessment screen the patient's name is followed directly by an opening
            // parenthesis, so matching "Bob Ray(" also pins where the name ends.
            Assert.Contains(patient + "(", Screen);
            // Each option tap records the current area and moves on to the next, so ten taps on
            // imgSix answer all ten areas with 5 each: 10 × 5 = 50, the score checked once the
            // result alert is closed.
            for (int i = 0; i < 10; i++)
                Device.Tap("imgSix");
            Device.Tap("imgSubmit");
            Assert.Equal("AssessmentResultActivity", Top);
            Assert.Contains("The assessment has been saved.", DialogText);
            Device.Tap("buttonContinue");
            Assert.Equal("50", Device.FindView<Android.Widget.TextView>("tvScore").Text);
        }

        static string[] Ids => Rows("tvPatientID");
        /// <summary>
        /// Keeps only the screen lines that hold idName=", in screen order, and cuts the value from
        /// after that opening quote up to the next quote; a line with tvPatientID="P001" gives
        /// P001. Only the first value on a line is read, and a view absent from the screen gives an
        /// empty array.
        /// </summary>
        static string[] Rows(string idName) => Screen.Split('\n').Where(l => l.Contains(idName + "=\""))
            .Select(l => l.Substring(l.IndexOf(idName + "=\"") + idName.Length + 2).Split('"')[0]).ToArray();

        // HCP home with P001 (Bob Ray) and P002 (Cy Doe), neither assessed.
        void HcpWithTwoPatients()
        {
            SignUp(hcp: true);
            AddPatient("buttonAddReminder", "P001", "Bob", "Ray", new DateTime(1970, 3, 4));
            // Each add ends on the alert offering to assess now; buttonCancel declines it and
            // returns to Home, so both patients stay unassessed.
            Device.Tap("buttonCancel");
            AddPatient("buttonAddReminder", "P002", "Cy", "Doe", new DateTime(1985, 6, 7));
            Device.Tap("buttonCancel");
        }

        [Fact]
        public void HcpHome_ShowsTheWelcomeOnlyTheFirstTime()
        {
            // Signs up by hand rather than through SignUp, which would close the welcome alert
            // before it could be checked: the PIN is typed twice, chosen then confirmed, and
            // btnYes picks the HCP role.
            Pin("1234");
            Pin("1234");
            Device.Tap("btnYes");
            Device.Tap("buttonContinue");
            Assert.Equal("HomeActivity", Top);
            Assert.Contains("Welcome to IBD Disk.", DialogText);
            Device.Tap("buttonContinue");
            Assert.Null(Device.TopDialog);
            foreach (var hub in new[] { "buttonStartAssessment", "rlSearch", "buttonAddReminder" })
                Assert.NotNull(Device.FindView(hub));

            // Leaving the home tab and coming back must not bring the welcome back.
            Device.Tab(1);
            Device.Tab(0);
            Assert.Null(Device.TopDialog);
            // Launch restarts the app on the same data folder, so the PIN is asked only once and
            // the welcome must stay hidden.
            Launch();
            Pin("1234");
            Assert.Equal("HomeActivity", Top);
            Assert.Null(Device.TopDialog);
            Assert.Empty(Device.Errors);
        }

        [Fact]
        public void AddPatient_BadIdDuplicateAndUnder18ShowMessages_ThenAssessNow()
        {
            SignUp(hcp: true);
            // The space makes the id invalid; the name and date are already filled, so after the
            // alert only the id is retyped.
            AddPatient("buttonAddReminder", "P 001", "Bob", "Ray", new DateTime(1970, 3, 4));
            Assert.Contains("Please enter a patient ID of up to 20 letters and numbers, without spaces.", DialogText);
            Device.Tap("button1");
            // Lower case is accepted and stored as P001, which is why the upper-case P001 typed
            // below counts as a duplicate.
            Device.Type("patientID", "p001");
            Device.Tap("buttonSave");
            Assert.Contains("You have added the patient 'Bob Ray'.", DialogText);
            Device.Tap("buttonContinue");                      // Assess now
            TakeAssessment("Bob Ray");
            Device.Back();
            Assert.Equal("HomeActivity", Top);

            AddPatient("buttonAddReminder", "P001", "Dup");
            Assert.Contains("A patient with this ID already exists.", DialogText);
            Device.Tap("button1");
            Device.Type("patientID", "P002");
            Device.Tap("clickView");
            // One day short of the 18th birthday, so the age is still 17 and the save is refused.
            Device.Pick(DateTime.Today.AddYears(-18).AddDays(1));
            Device.Tap("buttonSave");
            Assert.Contains("The age must be 18 years or older.", DialogText);
            Device.Tap("button1");
            Device.Tap("buttonCancel");                         // the form
            Device.Tab(1);
            Assert.Equal(new[] { "P001" }, Ids);                // stored upper-cased, nothing else saved
            Assert.Empty(Device.Errors);
        }

        [Fact]
        public void Patients_SearchByNameAndById_OpenOneWithItsHistory()
        {
            HcpWithTwoPatients();
            // P001 is assessed first, so its profile later shows one score of 50 while P002 shows
            // none.
            Device.Tap("buttonStartAssessment");
            Device.Tap("rlSelectPatientItem", 0);
            TakeAssessment("Bob Ray");
            Device.Back();

            Device.Tab(1);
            Assert.Equal(new[] { "P001", "P002" }, Ids);
            Device.Type("txtSearch", "bob r");                  // first + last name, spaces ignored
            Assert.Equal(new[] { "P001" }, Ids);
            // Part of an id matches too, so "002" keeps only P002.
            Device.Type("txtSearch", "002");
            Assert.Equal(new[] { "P002" }, Ids);
            Device.Type("txtSearch", "zz");
            // With no match the list view leaves the screen altogether rather than showing an
            // empty list.
            Assert.Null(Device.FindView("recyclerPatients"));
            // {del} clears the search box, and the full list comes back in its original order.
            Device.Type("txtSearch", "{del}");
            Assert.Equal(new[] { "P001", "P002" }, Ids);

            Device.Tap("rlSelectPatientItem", 0);
            Assert.Equal("PatientsProfileActivity", Top);
            Assert.Contains("Bob Ray(", Screen);
            Assert.Equal(new[] { "50" }, Rows("tvScore"));
            Device.Back();
            Device.Tap("rlSelectPatientItem", 1);
            Assert.Contains("Cy Doe(", Screen);
            Assert.Empty(Rows("tvScore"));
            Assert.Empty(Device.Errors);
        }

        [Fact]
        public void DeletePatient_SwipeAndConfirm_RemovesThemWithTheirAssessments()
        {
            HcpWithTwoPatients();
            Device.Tap("buttonStartAssessment");
            Device.Tap("rlSelectPatientItem", 1);
            TakeAssessment("Cy Doe");
            Device.Back();
            Device.Tab(1);

            // Swiping row 1 (P002, the patient just assessed) reveals its remove action;
            // cancelling the confirmation keeps both rows.
            Device.Swipe("recyclerPatients", 1);
            Device.Tap("txtvRemove", 1);
            Assert.Contains("Do you want to delete this patient and all of their assessments?", DialogText);
            Device.Tap("buttonCancel");
            Assert.Equal(new[] { "P001", "P002" }, Ids);
            Device.Swipe("recyclerPatients", 1);
            Device.Tap("txtvRemove", 1);
            Device.Tap("buttonContinue");
            Assert.Equal(new[] { "P001" }, Ids);

            // The same id added again starts with an empty history: the old assessments went with the patient.
            AddPatient("btnAddPatient", "P002");
            // With no name given, the confirmation quotes the id where the first and last name
            // would go.
            Assert.Contains("You have added the patient 'P002'. Do you want to start an assessment", DialogText);
            Device.Tap("buttonCancel");
            // Row 1 is the new P002, listed after P001.
            Device.Tap("rlSelectPatientItem", 1);
            Assert.Contains("P002", Screen);
            Assert.Empty(Rows("tvScore"));
            Assert.Empty(Device.Errors);
        }

        [Fact]
        public void StartAssessment_FindsThePatientBySearch_AndAssessesThem()
        {
            HcpWithTwoPatients();
            Device.Tap("buttonStartAssessment");
            Assert.Equal("AssessmentPatientSearchActivity", Top);
            // Upper-case "CY" still finds Cy Doe, so the search ignores case.
            Device.Type("searchEditText", "CY");
            Assert.Equal(new[] { "P002" }, Ids);
            Device.Tap("rlSelectPatientItem", 0);
            TakeAssessment("Cy Doe");
            // TakeAssessment leaves the result screen on top, and it still names the patient.
            Assert.Contains("Cy Doe(", Screen);
            Device.Back();
            Assert.Equal("HomeActivity", Top);                 // the search screen was closed on the way
            Device.Tab(1);
            // In the patients tab Cy Doe is row 1, after P001, and now has the single score of 50.
            Device.Tap("rlSelectPatientItem", 1);
            Assert.Equal(new[] { "50" }, Rows("tvScore"));
            Assert.Empty(Device.Errors);
        }

        // Rules and branches these jobs rest on.

        [Fact]
        public void DeleteInAFilteredList_RemovesTheRowShown_AndKeepsTheFilter()
        {
            HcpWithTwoPatients();
            Device.Tab(1);
            // The filter leaves only P002, so it is row 0 of the shown list; deleting row 0 must
            // remove P002, not P001, which is row 0 of the unfiltered list.
            Device.Type("txtSearch", "doe");
            Device.Swipe("recyclerPatients", 0);
            Device.Tap("txtvRemove", 0);
            Device.Tap("buttonContinue");
            Assert.Null(Device.FindView("recyclerPatients"));  // still filtered on "doe": nothing left
            Device.Type("txtSearch", "{del}");
            Assert.Equal(new[] { "P001" }, Ids);
            Assert.Empty(Device.Errors);
        }

        [Fact]
        public void AddFromTheOtherEntries_NamelessPatient_PatientsTabAssessNow_SearchScreenCancelCloses()
        {
            SignUp(hcp: true);
            Device.Tab(1);
            AddPatient("btnAddPatient", "a7");                  // no name, no date of birth
            // The id is saved upper-cased as A7.
            Assert.Contains("'A7'", DialogText);
            Device.Tap("buttonContinue");                      // Assess now
            if (Top == "AssessmnetInfoActivity") Device.Tap("tvSkip");
            Assert.Equal("AssessmentActivity", Top);
            Assert.Contains("A7", Screen);
            // Close leaves the assessment unscored; a confirmation, if one appears, is accepted,
            // and the app returns to Home.
            Device.Tap("Close");
            if (Device.TopDialog != null) Device.Tap("buttonContinue");
            Assert.Equal("HomeActivity", Top);

            Device.Tab(0);
            Device.Tap("buttonStartAssessment");
            Device.Type("searchEditText", "a7");                // a nameless patient is found by id
            Assert.Equal(new[] { "A7" }, Ids);
            // btnRegister on the assessment search screen opens the same add-patient form.
            AddPatient("btnRegister", "B8");
            Assert.Contains("'B8'", DialogText);
            // Declining to assess also closes the search screen, landing on Home.
            Device.Tap("buttonCancel");
            Assert.Equal("HomeActivity", Top);
            Device.Tab(1);
            // "b" matches B8 by its id but not A7, which has no name to match.
            Device.Type("txtSearch", "b");
            Assert.Equal(new[] { "B8" }, Ids);
            Assert.Empty(Device.Errors);
        }
    }
}
