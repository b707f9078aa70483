/*
 * Drives the patient side of the app, and an HCP assessing one patient, end to end on the device.
 * It covers home screen, reminder, profile picture, taking and abandoning assessments, help pages,
 * result, its e-mailed and printed PDFs, deleting, history, trend range and comparison. Assess and
 * AssessAll answer the ten areas by tapping the option whose index is the score, and
 * PatientWithThreeAssessments builds the 10, 20, 30 history several tests start from. Values come
 * back from views by id, from screen text by regular expression and from the written PDFs through
 * PdfTexts; disposal also asserts that no app exception was recorded.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Android.StandIn;
using Android.Widget;
using SyneLix.IBDDiskApp.Droid.Activities;

namespace IBDDisk.Tests
{
    // Jobs 8-18 (patient home, profile picture, assessment, help pages, result, PDF e-mail, print, delete, history,
    // trend, comparison) from the app's start on the device stand-in.
    public class PatientJobsTests : DeviceTest, IDisposable
    {
        // Each test also fails on an exception that app code threw on the way (the device keeps them).
        void IDisposable.Dispose()
        {
            // Errors are read first, then the base Dispose restores HOME and deletes the data
            // folder before the assertion, so a failing test still cleans up. Because the class
            // re-declares IDisposable, this explicit method is the one called through the
            // interface, and it reaches the base public Dispose itself.
            var errors = Device.Errors;
            Dispose();
            Assert.Empty(errors);
        }

        /// <summary>
        /// Index equals score: Option[0] is imgOne for 0 points, up to Option[10], imgEleven, for
        /// 10; Option[5] is imgSix, the 5 that the HCP tests tap ten times for 50.
        /// </summary>
        static readonly string[] Option = "imgOne imgTwo imgThree imgFour imgFive imgSix imgSeven imgEight imgNine imgTen imgEleven".Split(' ');
        /// <summary>
        /// These values are both given and checked per area, and no two are equal, so a mix-up
        /// between areas shows as a wrong value: 3+6+5+1+0+10+4+2+7+9 = 47.
        /// </summary>
        static readonly int[] Scores = { 3, 6, 5, 1, 0, 10, 4, 2, 7, 9 };   // areas 1-10 in the order asked; total 47

        /// <summary>
        /// One day past the 40th birthday, so the app shows an age of 40.
        /// </summary>
        static readonly DateTime Dob40 = DateTime.Today.AddYears(-40).AddDays(-1);
        /// <summary>
        /// Month-day-year in the invariant culture, the format the app shows on the home card, the
        /// result screen and the history rows.
        /// </summary>
        static string Today => DateTime.Now.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture);
        static void Tap(string id, int? row = null) => Device.Tap(id, row);
        static string Text(string id) => Device.FindView<TextView>(id)?.Text;
        /// <summary>
        /// Throws when the view is not on screen, unlike Text, which gives null.
        /// </summary>
        static string Image(string id) => Device.FindView<ImageView>(id).StandInImage;
        static bool Shown(string id) => Device.FindView(id) != null;
        /// <summary>
        /// Finds every id="value" pair anywhere on the screen, in screen order; unlike the HCP
        /// tests' Rows, it also finds several on one line.
        /// </summary>
        static string[] Rows(string id) => Regex.Matches(Screen, id + "=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
        // The history rows' tick marks, one character a row: x ticked, - not.
        static string Ticks => string.Concat(Regex.Matches(Screen, @"imgSelect=\(@drawable/(\w+)\)").Select(m => m.Groups[1].Value == "checkmark" ? 'x' : '-'));
        /// <summary>
        /// Returns the quoted part of each PDF line that starts with text "..." followed by a
        /// number and a comma, in file order; Multiline lets ^ match at every line start. The file
        /// is read as text, so only strings written plainly in it are found.
        /// </summary>
        static string[] PdfTexts(string path) => Regex.Matches(File.ReadAllText(path), "^text \"(.*)\" [-0-9.]+,", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        // Taps the start button, skips the help pages if shown, scores the ten areas, submits and closes the "saved" alert.
        static void Assess(string start, params int[] scores)
        {
            // The start button depends on the screen: btnStartAssessment on Home,
            // rlStartAssessment on the History tab or on a patient's profile.
            Tap(start);
            // The help pages come only before the first assessment, so later calls go straight to
            // the questions.
            if (Top == "AssessmnetInfoActivity")
                Tap("tvSkip");
            foreach (var s in scores)
                Tap(Option[s]);
            Tap("imgSubmit");
            Assert.Contains("The assessment has been saved.", DialogText);
            // Closes the alert and leaves the result screen on top; callers go back with
            // backArrow.
            Tap("buttonContinue");
        }

        /// <summary>
        /// Ten equal scores total ten times the score, so 3 gives 30.
        /// </summary>
        static void AssessAll(int score, string start = "btnStartAssessment") => Assess(start, Enumerable.Repeat(score, 10).ToArray());

        // A patient (40 years old) with assessments of 10, 20, 30 points, taken in that order; on the History tab.
        static void PatientWithThreeAssessments()
        {
            SignUp(hcp: false, dob: Dob40);
            // backArrow after each result returns to Home, so the next start button is there; the
            // history then reads 30, 20, 10, newest first.
            foreach (var s in new[] { 1, 2, 3 }) { AssessAll(s); Tap("backArrow"); }
            Device.Tab(1);
        }

        [Fact]
        public void Home_ShowsNameAgeLastScoreAndNextReminder_ScoreOpensTheTenAreas()
        {
            SignUp(hcp: false, dob: Dob40);
            Assert.Equal("Ann Lee (40)", Text("txtName"));
            Assert.Equal("You have not taken an assessment yet.", Text("tvYourLastAssessment"));
            // With no assessment and no reminder, both the score card and the reminder banner are
            // absent.
            Assert.False(Shown("rlScore") || Shown("rlReminderAlert"));

            var next = DateTime.Today.AddDays(3);
            Device.Tab(2);
            // The row for "Add reminder" is found by its text, so the test does not depend on
            // where it sits in the option list.
            Tap("layoutOption", Array.IndexOf(Rows("textOption"), "Add reminder"));
            Tap("rlDate");
            Device.Pick(next);
            Tap("rlTime");
            Device.PickTime(9, 30);
            Tap("btnSave");
            // Closes the confirmation shown after the reminder is saved.
            Tap("buttonContinue");
            Device.Tab(0);
            // Three days ahead at 09:30 shows as the date in MM-dd-yyyy followed by ", 09:30 AM",
            // a 12-hour time.
            Assert.Equal(next.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture) + ", 09:30 AM", Text("tvReminderDate"));

            Assess("btnStartAssessment", Scores);
            Tap("backArrow");
            Assert.Equal("47", Text("tvYourScore"));
            // The home card shows today's date, then " | ", then text this test does not check.
            Assert.StartsWith(Today + " | ", Text("tvDate"));
            // Once a score exists, the "not taken yet" line leaves the screen.
            Assert.False(Shown("tvYourLastAssessment"));
            Tap("rlScore");
            Assert.Equal("47", Text("tvAssessmentScore"));
            // The ten area views are listed in the order the areas are asked, so each must show
            // the value at the same position in Scores.
            Assert.Equal(Scores, new[] { "tvAbdominal", "tvRegulating", "tvInterpersonal", "tvEducation", "tvSleep", "tvEnergy",
                "tvEmotions", "tvBodyImage", "tvSexual", "tvJoint" }.Select(id => int.Parse(Text(id))));
            Device.Back();
            // Tapping mtv_view_more switches its own label to "View less".
            Tap("mtv_view_more");
            Assert.Equal("View less", Text("mtv_view_more"));
        }

        [Fact]
        public void ProfilePicture_FromTheGallery_IsStoredAndShownOnHome_SaveIsOffUntilOneIsChosen_SaveWithNoNewOneKeepsIt()
        {
            SignUp(hcp: false);
            Tap("rlProfile");
            // Before a picture is chosen, btnSaveProfileImage cannot be tapped, and the device
            // throws DeviceException on the tap.
            Assert.Throws<DeviceException>(() => Tap("btnSaveProfileImage"));

            // the head of a 1000x800 PNG (the stand-in reads the size) put in the device's Pictures folder
            Directory.CreateDirectory(Path.Combine(Data, "sdcard", "Pictures"));
            File.WriteAllBytes(Path.Combine(Data, "sdcard", "Pictures", "me.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 0x1A, 10,
                0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0x03, 0xE8, 0, 0, 0x03, 0x20, 8, 2, 0, 0, 0, 0, 0, 0, 0 });
            // rlGallery takes the image from the device's Pictures folder; the preview's bitmap
            // description checked here must later show on Home and after a restart too.
            Tap("rlGallery");
            Assert.Equal("bitmap 500x400", Image("profile_image"));
            Tap("btnSaveProfileImage");
            Assert.Contains("Your profile picture has been updated.", DialogText);
            Tap("buttonContinue");
            Assert.Equal("HomeActivity", Top);
            Assert.Equal("bitmap 500x400", Image("ImageProfile"));
            // Saving writes the picture to files/Profile/Profile.jpg in the data folder.
            Assert.True(File.Exists(Path.Combine(Data, "files", "Profile", "Profile.jpg")));

            // Save with no new picture keeps the stored one
            Tap("rlProfile");
            // Nothing new is chosen this time, yet save is allowed and the stored picture remains.
            Tap("btnSaveProfileImage");
            Assert.Contains("Your profile picture has been updated.", DialogText);
            Tap("buttonContinue");
            Assert.Equal("bitmap 500x400", Image("ImageProfile"));

            // Restart on the same data folder: the PIN is asked once and Home must still show the
            // saved picture.
            Launch();
            Pin("1234");
            Assert.Equal("bitmap 500x400", Image("ImageProfile"));
        }

        [Fact]
        public void Assessment_SubmitWithOneAreaMissingShowsMessage_ThenSaves_CloseDiscards()
        {
            SignUp(hcp: false);
            Tap("btnStartAssessment");
            Tap("tvSkip");
            // Area 1 gets 3 points (imgFour is Option[3]) and the screen moves on to area 2.
            Tap("imgFour");
            Tap("imgNext");                       // area 2 left out
            // Areas 3 to 10 get 5 each, leaving the counter at 10/10 with area 2 unanswered.
            for (int i = 0; i < 8; i++) Tap("imgSix");
            Assert.Equal("10/10", Text("image_drawer"));
            Tap("imgSubmit");
            Assert.Contains("Please answer all 10 questions before you submit the assessment.", DialogText);
            Tap("buttonContinue");
            // Eight steps back from 10/10 land on area 2.
            for (int i = 0; i < 8; i++) Tap("imgPrevious");
            Assert.Equal("2/10", Text("image_drawer"));
            // imgEight gives area 2 its 7 and moves to area 3; seven imgNext then reach area 10,
            // for a total of 3 + 7 + 8 × 5 = 50.
            Tap("imgEight");
            for (int i = 0; i < 7; i++) Tap("imgNext");
            Tap("imgSubmit");
            Assert.Equal("AssessmentResultActivity", Top);
            Tap("buttonContinue");
            Assert.Equal("50", Text("tvScore"));

            Tap("backArrow");
            // The help pages are not shown again, so the start leads straight to the questions.
            Tap("btnStartAssessment");
            // Answering area 1 moves the counter to 2/10, which must still show after the close is
            // cancelled.
            Tap("imgOne");
            Tap("Close");
            Assert.Contains("Your answers will not be saved.", DialogText);
            Tap("buttonCancel");                  // keep going
            Assert.Equal("2/10", Text("image_drawer"));
            // Back asks the same discard question, and buttonContinue accepts it.
            Device.Back();
            Tap("buttonContinue");                // discard
            Assert.Equal("HomeActivity", Top);
            Device.Tab(1);
            // Only the earlier 50 is in the history, because the abandoned assessment was not
            // saved.
            Assert.Equal(new[] { "50" }, Rows("tvScore"));
        }

        [Fact]
        public void HelpPages_ShownOnTheFirstAssessment_ThreePagesThatWrap_ThenFromTheInfoButton()
        {
            SignUp(hcp: false);
            Tap("btnStartAssessment");
            Assert.Equal("AssessmnetInfoActivity", Top);
            // Reads each page's title and pages right three times, ending where it started.
            var titles = new[] { 0, 1, 2 }.Select(_ => { var t = Text("tvTitle"); Tap("imgRight"); return t; }).ToArray();
            Assert.Equal(new[] { "Take the assessment", "See your progress", "Submit" }, titles);
            Assert.Equal(titles[0], Text("tvTitle"));   // wraps round, both ways
            // Left from the first page wraps round to the last.
            Tap("imgLeft");
            Assert.Equal(titles[2], Text("tvTitle"));
            Tap("tvSkip");
            Assert.Equal("AssessmentActivity", Top);
            // imgInfo reopens the help pages in the middle of an assessment, and tvSkip returns to
            // it.
            Tap("imgInfo");
            Assert.Equal("AssessmnetInfoActivity", Top);
            Tap("tvSkip");
            // Close and its confirmation discard the assessment; the next start goes straight to
            // the questions, so the help pages came up on their own only once.
            Tap("Close");
            Tap("buttonContinue");
            Tap("btnStartAssessment");
            Assert.Equal("AssessmentActivity", Top);
        }

        [Fact]
        public void Result_ShowsScoreDateAndTheChartOfTheTenValues_AlsoFromAHistoryRow()
        {
            SignUp(hcp: false);
            Assess("btnStartAssessment", Scores);
            Assert.Equal("47", Text("tvScore"));
            Assert.StartsWith(Today + " | ", Text("tvLastAssessmentDate"));
            // The view model holds the ten area values, listed here in the order the areas are
            // asked.
            var vm = ((AssessmentResultActivity)Device.TopActivity).ViewModel;
            Assert.Equal(Scores, new[] { vm.ABDOMINALPAIN, vm.REGULATINGDEFECATION, vm.INTERPERSONALINTERACTIONS, vm.EDUCATIONANDWORK,
                vm.SLEEP, vm.ENERGY, vm.EMOTIONS, vm.BODYIMAGE, vm.SEXUALFUNCTIONS, vm.JOINTPAIN });
            // The chart's recorded drawing must hold exactly ten circles and at least one path
            // that starts with a move.
            var ops = Device.FindView("chart").StandInDrawOps;
            Assert.Equal(10, ops.Count(o => o.StartsWith("circle ")));   // one point per area on the single path
            Assert.Contains(ops, o => o.StartsWith("path M "));

            Tap("backArrow");
            Device.Tab(1);
            // Row 0 of the history is the only assessment, and opening it shows the result with no
            // alert.
            Tap("rlScore", 0);
            Assert.Null(Device.TopDialog);
            Assert.Equal("47", Text("tvScore"));
        }

        [Fact]
        public void EmailResult_WritesAssessmentPdfWithTheTableAndSharesIt()
        {
            SignUp(hcp: false, dob: Dob40);
            Assess("btnStartAssessment", Scores);
            Tap("rlEmail");
            var mail = Device.Shares.Last();
            // A SEND intent with an RFC 822 mail type, offered through a chooser, with the
            // patient's first name in the subject.
            Assert.Equal(("android.intent.action.SEND", "message/rfc822", "Send Mail...", "IBD Disk result of Ann"), (mail.Action, mail.Type, mail.ChooserTitle, mail.Subject));
            Assert.Equal(Path.Combine(Data, "files", "Assessment", "Assessment.pdf"), mail.FilePath);
            var texts = PdfTexts(mail.FilePath);
            // In the PDF the ten area values follow the "Total" text in the order asked, followed
            // by the total 47.
            Assert.Equal(Scores.Select(s => s.ToString()).Append("47"), texts.SkipWhile(t => t != "Total").Skip(1).Take(11));
            // Name and age are written together, with no space before the parenthesis.
            Assert.Contains("Ann Lee(40)", texts);
        }

        [Fact]
        public void PrintResult_TheAdapterWritesThePdf()
        {
            SignUp(hcp: false);
            Assess("btnStartAssessment", Scores);
            Tap("rlPrint");
            var job = Device.Prints.Last();
            // The print adapter's job is recorded with its name and outcome, and its PDF contains
            // the total 47.
            Assert.Equal(("Printing Result", "finished"), (job.JobName, job.Outcome));
            Assert.Contains("47", PdfTexts(job.FilePath));
        }

        [Fact]
        public void Delete_FromTheResultScreenAndBySwipeInHistory_CancelKeepsIt()
        {
            PatientWithThreeAssessments();
            // Row 0 is the newest assessment, 30.
            Tap("rlScore", 0);
            Tap("rlRemove");
            Assert.Contains("Do you want to delete this assessment?", DialogText);
            Tap("buttonCancel");
            Assert.Equal("AssessmentResultActivity", Top);
            Tap("rlRemove");
            Tap("buttonContinue");
            // A confirmed deletion closes the result screen and returns to Home, where the history
            // list now reads 20, 10.
            Assert.Equal("HomeActivity", Top);
            Assert.Equal(new[] { "20", "10" }, Rows("tvScore"));

            // Row 1 is now the 10-point assessment; cancelling keeps it and confirming removes it.
            Device.Swipe("recyclerHistory", 1);
            Tap("txtvRemove", 1);
            Tap("buttonCancel");
            Assert.Equal(new[] { "20", "10" }, Rows("tvScore"));
            Device.Swipe("recyclerHistory", 1);
            Tap("txtvRemove", 1);
            Tap("buttonContinue");
            Assert.Equal(new[] { "20" }, Rows("tvScore"));
        }

        [Fact]
        public void History_ListsTheAssessmentsNewestFirst()
        {
            PatientWithThreeAssessments();
            // Rows run newest first, although the three were taken in the order 10, 20, 30, and
            // each carries today's date.
            Assert.Equal(new[] { "30", "20", "10" }, Rows("tvScore"));
            Assert.All(Rows("tvDate"), d => Assert.Equal(Today, d));
        }

        [Fact]
        public void Trend_ComparesTheFirstAndLastInTheRange_EmptyRangeHidesTheChart()
        {
            PatientWithThreeAssessments();
            Tap("tvTrend");
            // The range starts three months back by default, so all three assessments taken today
            // fall inside it.
            Assert.Equal(DateTime.Today.AddMonths(-3).ToString("MMMM dd, yyyy", CultureInfo.InvariantCulture), Text("tvFromdate"));
            Assert.True(Shown("mChart") && Shown("rlHint"));
            Tap("mChart");
            // After the chart is tapped, each area of the first assessment (10 points) shows 1 and
            // each area of the last (30 points) shows 3.
            Assert.Equal(("1", "3"), (Text("tvHighNumber"), Text("tvLowNumber")));   // first, last
            Device.Back();

            Tap("ToLayout");
            // Ending the range yesterday leaves out all three assessments, which were taken today,
            // so the chart and the hint disappear.
            Device.Pick(DateTime.Today.AddDays(-1));
            Assert.False(Shown("mChart") || Shown("rlHint"));
            for (int i = 0; i < 2; i++)   // back on the screen twice: the range stays as picked
            {
                Tap("rlStartAssessment");
                Device.Back();
                // buttonContinue discards the assessment that was started and returns to the trend
                // view.
                Tap("buttonContinue");
            }
            Assert.Equal(DateTime.Today.AddDays(-1).ToString("MMMM dd, yyyy", CultureInfo.InvariantCulture), Text("tvTodate"));
            Assert.False(Shown("mChart"));
            Tap("ToLayout");
            // Moving the end back to today brings the three into range, and the chart returns.
            Device.Pick(DateTime.Today);
            Assert.True(Shown("mChart"));
        }

        [Fact]
        public void Compare_TwoThenThreeTickedRows_ValuesPerArea_EmailAndPrint()
        {
            PatientWithThreeAssessments();
            // Rows 2 and 0 are the oldest (10) and the newest (30); ticking them out of order
            // still reads x-x.
            Tap("rlComparisonCheck", 2);
            Tap("rlComparisonCheck", 0);
            Assert.Equal("x-x", Ticks);
            Tap("btnCompare");
            Assert.Equal("DateComparisonActivity", Top);
            // With only two ticked, the third date line stays hidden.
            Assert.False(Shown("tv_recent_date"));
            Tap("myChart");
            // Per-area values: 3 from the newer, 30-point assessment and 1 from the older,
            // 10-point one.
            Assert.Equal(("3", "1"), (Text("tvRecentValue"), Text("tvLowValue")));    // newer, older
            Assert.False(Shown("rlThreeScore"));
            Device.Back();
            // The loop below ticks all three rows afresh and expects three compared, so imgClose
            // must return to the history with every tick cleared.
            Tap("imgClose");

            foreach (var row in new[] { 0, 1, 2 }) Tap("rlComparisonCheck", row);
            Tap("btnCompare");
            Assert.True(Shown("tv_recent_date"));
            Tap("myChart");
            // With three ticked, the newest gives 3, the oldest 1 and the middle, 20-point
            // assessment 2 per area.
            Assert.Equal(("3", "2", "1"), (Text("tvRecentValue"), Text("tvLowValue"), Text("tvMiddleValue1")));
            Device.Back();
            Tap("rlEmailPDF");
            Assert.Equal("IBD Disk comparison of Ann", Device.Shares.Last().Subject);
            // Here only the totals are two-character texts ending in 0, and they are written
            // newest first: 30, 20, 10.
            Assert.Equal(new[] { "30", "20", "10" }, PdfTexts(Device.Shares.Last().FilePath).Where(t => t.Length == 2 && t.EndsWith("0")));
            Tap("rlPrint");
            // Printing the comparison must also finish.
            Assert.Equal("finished", Device.Prints.Last().Outcome);
        }

        [Fact]
        public void Ticks_AtMostThree_AFourthIsIgnored_UntickingBelowTwoHidesCompare()
        {
            PatientWithThreeAssessments();
            // A fourth assessment of 40 is taken from the History tab, so the rows now read 40,
            // 30, 20, 10.
            AssessAll(4, "rlStartAssessment");
            Tap("backArrow");
            // The fourth tick is ignored, so at most three rows stay ticked.
            foreach (var row in new[] { 0, 1, 2, 3 }) Tap("rlComparisonCheck", row);
            Assert.Equal("xxx-", Ticks);
            // Unticking row 1 leaves two ticks, still enough for Compare.
            Tap("rlComparisonCheck", 1);
            Assert.Equal("x-x-", Ticks);
            Assert.True(Shown("btnCompare"));
            // With one tick left, the Compare button leaves the screen.
            Tap("rlComparisonCheck", 0);
            Assert.False(Shown("btnCompare"));
        }

        [Fact]
        public void Hcp_AssessesAPatientFromTheirProfile_HistoryAndComparisonAreTheirs()
        {
            SignUp(hcp: true);
            // On an HCP home, buttonAddReminder opens the add-patient form; only the id and a
            // first name are given.
            Tap("buttonAddReminder");
            Device.Type("patientID", "P100");
            Device.Type("patientFirstNameEditText", "Bob");
            Tap("buttonSave");
            Tap("buttonCancel");                  // not now
            Device.Tab(1);
            Tap("rlSelectPatientItem", 0);
            // Scores of 2 and 6 per area give totals of 20 and 60; each result names the patient
            // and titles the score as the patient's.
            foreach (var s in new[] { 2, 6 })
            {
                AssessAll(s, "rlStartAssessment");
                Assert.Equal(("Bob", "Patient score"), (Text("tvPatientName"), Text("tvScoreHeader")));
                // backArrow returns to the patient's profile, not to Home.
                Tap("backArrow");
            }
            Assert.Equal("PatientsProfileActivity", Top);
            // The profile's history holds only this patient's two assessments, newest first.
            Assert.Equal(new[] { "60", "20" }, Rows("tvScore"));
            Tap("rlComparisonCheck", 0);
            Tap("rlComparisonCheck", 1);
            Tap("btnCompare");
            Assert.Equal("Bob", Text("tvPatientName"));
            Tap("rlEmailPDF");
            // The comparison PDF carries the patient's id.
            Assert.Contains("P100", PdfTexts(Device.Shares.Last().FilePath));
        }
    }
}
