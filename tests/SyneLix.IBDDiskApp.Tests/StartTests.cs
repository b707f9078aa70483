/*
 * Checks the app's first screens: creating and confirming a PIN, choosing HCP or patient, patient
 * registration with its name and age checks, login after a restart, and deleting app data. Every
 * test begins with the app on its PIN creation screen, as the first test checks.
 */
using Android.StandIn;

namespace IBDDisk.Tests
{
    // Jobs 1-4 and 7 from the app's start on the device stand-in.
    public class StartTests : DeviceTest
    {
        [Fact]
        public void CreatePin_MismatchShowsMessage_ThenConfirmedPinLeadsToUserType()
        {
            Assert.Equal("PinActivity", Top);
            Pin("1234");
            // The second entry is the confirmation. A mismatch shows a message, and once button1
            // closes it, creation starts over with two entries.
            Pin("1235");
            Assert.Contains("The PINs do not match.", DialogText);
            Device.Tap("button1");
            Pin("1234");
            Pin("1234");
            // A confirmed PIN moves on to choosing the user type.
            Assert.Equal("UserConfirmationActivity", Top);
        }

        [Fact]
        public void Hcp_IsSavedAndLandsOnTheHcpHome()
        {
            SignUp(hcp: true);
            Assert.Equal("HomeActivity", Top);
            Assert.NotNull(Device.FindView("buttonStartAssessment"));
            Assert.Equal("HCP", AppSettings.UserType);
        }

        [Fact]
        public void Patient_RegistersWithNameAndBirthDate_EmptyNameShowsMessage()
        {
            Pin("1234");
            Pin("1234");
            // btnNo picks patient and leads, through a continue dialog, to the registration form.
            Device.Tap("btnNo");
            Device.Tap("buttonContinue");
            Device.Type("profileLastNameEditText", "Lee");
            // Finishing with only a last name fails the first-name check.
            Device.Tap("Step1button_Finish");
            Assert.Contains("Please enter a first name.", DialogText);
            Device.Tap("button1");
            Device.Type("profileFirstNameEditText", "Ann");
            // ParentDOB opens the birth date picker.
            Device.Tap("ParentDOB");
            Device.Pick(new DateTime(1980, 5, 17));
            Device.Tap("Step1button_Finish");
            Assert.Equal("HomeActivity", Top);
            Assert.Contains("Ann Lee (", Screen);
            // Closes the dialog on the patient home before the start button is looked for.
            Device.Tap("buttonContinue");
            Assert.NotNull(Device.FindView("btnStartAssessment"));
        }

        [Fact]
        public void Registration_RefusesAnUnder18()
        {
            Pin("1234");
            Pin("1234");
            Device.Tap("btnNo");
            Device.Tap("buttonContinue");
            Device.Type("profileFirstNameEditText", "Ann");
            Device.Type("profileLastNameEditText", "Lee");
            Device.Tap("ParentDOB");
            // Ten years old: the form stays open and a message is shown.
            Device.Pick(DateTime.Today.AddYears(-10));
            Device.Tap("Step1button_Finish");
            Assert.Equal("RegistrationActivity", Top);
            Assert.NotNull(DialogText);
        }

        [Fact]
        public void LogIn_AfterRestart_WrongPinShowsMessage()
        {
            SignUp(hcp: false);
            Launch();
            Assert.Equal("PinActivity", Top);
            // After a restart the title reads as a login, with "Enter", not as creation.
            Assert.Contains("Enter", Device.FindView<Android.Widget.TextView>("textview_title").Text);
            Pin("9999");
            Assert.Contains("The PIN you entered is wrong.", DialogText);
            Device.Tap("button1");
            Pin("1234");
            Assert.Equal("HomeActivity", Top);
            Assert.Contains("Ann Lee (", Screen);
        }

        [Fact]
        public void DeleteAppData_WipesEverythingAndGoesBackToPinCreation()
        {
            SignUp(hcp: true);
            Device.Tab(2);
            Device.Tap("buttonDeleteAppData");
            Device.Tap("buttonContinue");
            // The app returns straight to PIN creation, and a relaunch stays there, so no user was
            // kept.
            Assert.Equal("PinActivity", Top);
            Assert.Contains("Create", Device.FindView<Android.Widget.TextView>("textview_title").Text);
            Launch();
            Assert.Contains("Create", Device.FindView<Android.Widget.TextView>("textview_title").Text);
        }
    }
}
