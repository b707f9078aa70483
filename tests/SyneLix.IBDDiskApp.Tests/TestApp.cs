// The tests' own set-up: the container registered as the app's start will register it, over the real
// RealmDatabaseContext in a fresh HOME (the Realm file's folder), with small recording fakes.
global using System;
global using System.Collections.Generic;
global using System.IO;
global using System.Linq;
global using System.Threading.Tasks;
global using MvvmCross.Platform;
global using Newtonsoft.Json;
global using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
global using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
global using SyneLix.IBDDiskApp.Contracts.Native;
global using SyneLix.IBDDiskApp.Core;
global using SyneLix.IBDDiskApp.Core.Classes;
global using SyneLix.IBDDiskApp.Core.ViewModels;
global using SyneLix.IBDDiskApp.Core.ViewModels.Assessment;
global using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
global using SyneLix.IBDDiskApp.Core.ViewModels.Settings;
global using SyneLix.IBDDiskApp.Data.Realm;
global using Xunit;
using SyneLix.IBDDiskApp.Data.Realm.DTOs;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IBDDisk.Tests
{
    /// <summary>
    /// Records the text of each message and alert instead of showing it. Tests compare Messages in
    /// order and clear it between steps. Titles and button texts are dropped, and the
    /// positive-button handler is never called.
    /// </summary>
    public sealed class RecordingMessenger : IMessenger
    {
        public readonly List<string> Messages = new List<string>();
        public void ShowMessage(string title, string message, string positiveButtonText, EventHandler onPositive = null) => Messages.Add(message);
        public void ShowSpinner() { }
        public void HideSpinner() { }
        public void ShowNotificationAlert(string message, string buttonText, string title) => Messages.Add(message);
    }

    public sealed class RecordingNotifier : INotifier
    {
        /// <summary>
        /// Every date passed to SetLocalNotification, in call order. Tests read the last one as the
        /// newest schedule.
        /// </summary>
        public readonly List<DateTime> Scheduled = new List<DateTime>();
        /// <summary>
        /// Counts removal calls only; Scheduled keeps its entries.
        /// </summary>
        public int Removed;
        public void SetLocalNotification(DateTime date) => Scheduled.Add(date);
        public void RemoveLocalNotifications() => Removed++;
    }

    /// <summary>
    /// Returns the key itself, so recorded messages are resource keys such as errorFirstName.
    /// </summary>
    sealed class KeyAsText : ILocalizeResources { public string GetResource(string key) => key; }
    sealed class FixedKey : ISecurity { public byte[] GetDatabaseKey() => new byte[64]; }

    /// <summary>
    /// Base class for view-model tests. Each instance starts the app on its own temp HOME, and
    /// Dispose puts HOME back, resets the container and deletes every folder made.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        /// <summary>
        /// HOME as it was before the test, restored in Dispose.
        /// </summary>
        readonly string _oldHome = Environment.GetEnvironmentVariable("HOME");
        /// <summary>
        /// Every folder from NewFolder, all deleted in Dispose.
        /// </summary>
        readonly List<string> _folders = new List<string>();
        protected RecordingMessenger Messenger;
        protected RecordingNotifier Notifier;

        /// <summary>
        /// The constructor starts on a fresh folder, so every test opens an empty store.
        /// </summary>
        protected AppTest() => Start(NewFolder());

        protected string NewFolder()
        {
            // A hyphen-free GUID in the name keeps the folders of different tests apart.
            var dir = Path.Combine(Path.GetTempPath(), "ibd-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            _folders.Add(dir);
            return dir;
        }

        /// <summary>An app start on the data folder: fresh container and static state, as Setup registers.</summary>
        protected void Start(string home)
        {
            // HOME is set first, since the database context opens its file under HOME when first
            // resolved.
            Environment.SetEnvironmentVariable("HOME", home);
            // UserType is static and would outlive Mvx.Reset.
            AppSettings.UserType = null;
            // Drops every earlier registration, including an earlier database context, so a new
            // context opens on the new HOME.
            Mvx.Reset();
            // Messenger and Notifier are new on each start, so the lists hold nothing from an
            // earlier start.
            Mvx.RegisterSingleton<IMessenger>(Messenger = new RecordingMessenger());
            Mvx.RegisterSingleton<ILocalizeResources>(new KeyAsText());
            Mvx.RegisterSingleton<INotifier>(Notifier = new RecordingNotifier());
            Mvx.RegisterSingleton<ISecurity>(new FixedKey());
            // Lazy: the database is built on first resolve, after HOME is set, and then shared.
            Mvx.LazyConstructAndRegisterSingleton<ILocalDatabaseContext, RealmDatabaseContext>();
            // Entity types are registered per resolve, so each request gets a new instance.
            Mvx.RegisterType<IUserInfo, UserInfo>();
            Mvx.RegisterType<IPatient, Patient>();
            Mvx.RegisterType<IAssessment, Assessment>();
        }

        /// <summary>
        /// Builds the view model through the container, with the registered services injected, as a
        /// new instance on each call.
        /// </summary>
        protected static T Vm<T>() where T : class => Mvx.IocConstruct<T>();
        protected static ILocalDatabaseContext Db => Mvx.Resolve<ILocalDatabaseContext>();
        /// <summary>
        /// Reads the stored user on each access, and gives null once the database is cleared.
        /// </summary>
        protected static IUserInfo User => Db.UserInfoRepository.Get();

        /// <summary>
        /// Afterwards AppSettings.UserType holds the stored user's type, as PinTests checks.
        /// </summary>
        protected static void LogIn() => Vm<PinViewModel>().SetUserType();

        protected static void NewHcp(string pin = "1234")
        {
            // .Result blocks on the async save, keeping these helpers synchronous.
            Assert.True(Vm<CreateUserViewModel>().SaveHCPData(pin).Result);
            LogIn();
        }

        protected static void NewPatientUser(string first = "Jane", string last = "Doe", string dob = "15/03/1980")
        {
            var vm = Vm<RegistrationViewModel>();
            vm.FirstName = first; vm.LastName = last; vm.DOB = dob;
            Assert.True(vm.SavePatientData("1234").Result);
            LogIn();
        }

        protected static void AddPatient(string id, string first = null, string last = null, string dob = null)
        {
            var vm = Vm<AddPatientViewModel>();
            // Name and birth date may stay null, since the ID alone is enough for the save to
            // pass.
            vm.PatientID = id; vm.FirstName = first; vm.LastName = last; vm.DOB = dob;
            Assert.True(vm.AddPatientByHCP().Result);
        }

        /// <summary>Submits an assessment with every area at <paramref name="area"/> (HCP: for patientId), dated daysAgo.</summary>
        protected static string Assess(int area, int daysAgo = 0, string patientId = null)
        {
            var vm = Vm<AssessmentViewModel>();
            vm.PatientID = patientId;
            // The chained assignment gives all ten areas the same score.
            vm.ABDOMINALPAIN = vm.REGULATINGDEFECATION = vm.INTERPERSONALINTERACTIONS = vm.EDUCATIONANDWORK = vm.SLEEP =
                vm.ENERGY = vm.EMOTIONS = vm.BODYIMAGE = vm.SEXUALFUNCTIONS = vm.JOINTPAIN = area;
            Assert.True(vm.SubmitAssessment().Result);
            // Back-dating edits the saved record and saves it again. For daysAgo 2 the date moves
            // two days earlier.
            if (daysAgo != 0)
            {
                var saved = Db.AssessmentRepository.GetLatestAssessment(vm.APIID);
                saved.Assessment_Date = saved.Assessment_Date.AddDays(-daysAgo);
                Assert.True(Db.AssessmentRepository.Save(saved));
            }
            // The APIID is the handle for later lookups of this assessment.
            return vm.APIID;
        }

        public void Dispose()
        {
            // HOME and the container are reset before the folders go, so nothing resolves into a
            // deleted folder.
            Environment.SetEnvironmentVariable("HOME", _oldHome);
            Mvx.Reset();
            // IO errors on delete are ignored, so a folder still held open cannot fail the test.
            foreach (var dir in _folders)
                try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }
}
