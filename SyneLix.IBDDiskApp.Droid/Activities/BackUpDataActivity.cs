/*
 * Runs the whole backup as soon as the screen is created. The base class calls OnInflateView from
 * OnCreate, and this override serializes the view model's export data to JSON, encrypts it, writes
 * it to a file and opens a share chooser with that file attached. No layout is set, so the
 * activity finishes right after it starts the chooser.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Newtonsoft.Json;
using SyneLix.IBDDiskApp.Core.ViewModels.Settings;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using SyneLix.IBDDiskApp.Droid.Helpers;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    /// <summary>
    /// Backs up the user, the patients and the assessments to an encrypted file and hands it to a mail/share app.
    /// The file is read back by PinActivity when it is opened with the app.
    /// </summary>
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.App.Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden)]
    public class BackUpDataActivity : BaseMvxAppCompatActivity<BackUpDataViewModel>
    {
        protected override void OnInflateView(Bundle bundle, string title)
        {
            string backupData = JsonConvert.SerializeObject(ViewModel.GetExportData());
            string encryptedData = EncryptionManager.Encrypt(backupData, "BACKUP_ENCRYPTION_KEY_PLACEHOLDER");

            // The file name is fixed, so each backup overwrites the previous one in the Backup
            // folder.
            string outputFile = System.IO.Path.Combine(FileUtils.CurrentFolder("Backup", ApplicationContext), "IBDDiskBackup.ibd");
            System.IO.File.WriteAllText(outputFile, encryptedData);

            Intent email = new Intent(Intent.ActionSend);
            // Another app can only receive a private file through a FileProvider content URI, and
            // this authority has to match the provider declared for the app.
            var attachment = FileProvider.GetUriForFile(this, "com.synelix.ibddiskapp.provider", new Java.IO.File(outputFile));
            email.PutExtra(Intent.ExtraSubject, Resources.GetString(Resource.String.BackUpDataSubjectLine));
            email.PutExtra(Intent.ExtraText, Resources.GetString(Resource.String.BackUpDataMessageBody));
            email.PutExtra(Intent.ExtraStream, attachment);
            // Without this flag the receiving app could not read the attached URI.
            email.AddFlags(ActivityFlags.GrantReadUriPermission);
            email.SetType("application/octet-stream");

            StartActivity(Intent.CreateChooser(email, "Send Mail..."));
            Finish();
        }

        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
