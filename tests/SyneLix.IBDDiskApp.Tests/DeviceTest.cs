// The tests' own start of the app on the device stand-in, as the host example does: the app's assembly and a
// fresh data folder handed to the device, the launcher started, then typed commands.
using Android.StandIn;
using SyneLix.IBDDiskApp.Droid;

namespace IBDDisk.Tests
{
    public abstract class DeviceTest : IDisposable
    {
        /// <summary>
        /// Restored in Dispose, so later tests see the process's original HOME.
        /// </summary>
        readonly string _oldHome = Environment.GetEnvironmentVariable("HOME");
        /// <summary>
        /// A new folder per test instance, so every test starts as a first install.
        /// </summary>
        protected readonly string Data = Path.Combine(Path.GetTempPath(), "ibd-device-" + Guid.NewGuid().ToString("N"));

        protected DeviceTest() => Launch();

        /// <summary>Starts (or restarts) the app on the same data folder.</summary>
        protected void Launch()
        {
            // Cleared so that a restart has to read the user type back from the data folder, not
            // keep the previous run's value.
            AppSettings.UserType = null;
            Device.Boot(typeof(Setup).Assembly, Data);
            Device.Start();
        }

        protected static string Screen => Device.Screen();
        protected static string Top => Device.TopActivity?.GetType().Name;
        /// <summary>
        /// Only the text after the last dialog marker of the screen dump.
        /// </summary>
        protected static string DialogText => Device.TopDialog == null ? null : Device.Screen().Split("+-- dialog").Last();

        protected static void Pin(string pin) => Device.Type("edittext_pin1", pin);

        /// <summary>PIN, user type and (for a patient) registration, from the first start to Home.</summary>
        protected static void SignUp(bool hcp, string first = "Ann", string last = "Lee", DateTime? dob = null)
        {
            Pin("1234");
            // Entered twice: once to choose the PIN and once to confirm it.
            Pin("1234");
            Device.Tap(hcp ? "btnYes" : "btnNo");
            Device.Tap("buttonContinue");
            if (!hcp)
            {
                Device.Type("profileFirstNameEditText", first);
                Device.Type("profileLastNameEditText", last);
                Device.Tap("ParentDOB");
                Device.Pick(dob ?? new DateTime(1980, 5, 17));
                Device.Tap("Step1button_Finish");
            }
            // A first-start dialog, if one is shown, is dismissed, so callers begin on Home
            // without a dialog.
            if (Device.TopDialog != null)
                Device.Tap("buttonContinue");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HOME", _oldHome);
            // Only IOException is ignored; any other failure while deleting the folder still fails
            // the test.
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }
    }
}
