/*
 * Runs the PIN screen in two modes: creating a four-digit PIN by entering it twice, and entering
 * an existing PIN to unlock the app. It is also the target for backup files that other apps open
 * or share with it. OnCreate picks the mode from the stored user record, tries to read a backup
 * from the launching intent, then wires four masked input boxes. Each box only ever shows a
 * bullet, while the real digits collect in PinArray through OnTextChangePin, OnRefreshPin and
 * OnKey. A decrypted backup leads to either an overwrite prompt (answered in OnContinueSave) or an
 * import dialog (answered in OnClick), which wipe and recreate or merge local data through the
 * view model. A completed PIN moves on to the home, registration or user-confirmation screen, and
 * fingerprint unlock is offered when it is enabled and the device qualifies.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.OS;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.ViewModels;
using System.Threading.Tasks;
using Java.IO;
using Android.Net;
using Plugin.CurrentActivity;
using Android;
using Android.Support.V4.App;
using Plugin.Permissions;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using System.IO;
using Android.Runtime;
using System.Text;
using Newtonsoft.Json;
using SyneLix.IBDDiskApp.Core;
using SyneLix.IBDDiskApp.Droid.Activities;
using Android.Util;
using System.Security;
using Java.Util;
using SyneLix.IBDDiskApp.Droid.Native;
using SyneLix.IBDDiskApp.Droid.Helpers;
using Android.Support.V4.Hardware.Fingerprint;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using System.Security.Cryptography;
using SyneLix.IBDDiskApp.Core.Models;
using SyneLix.IBDDiskApp.Droid.CustomViews;
using SyneLix.IBDDiskApp.Droid.Fragments;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Preserve(AllMembers = true)]
    [IntentFilter(new[] { Intent.ActionView, Intent.ActionSend }, Categories = new[] { Intent.CategoryDefault }, DataMimeType = "application/*")]
    [Activity(Label="@string/app_name",Theme = "@style/Theme.AppCompat.Light.NoActionBar.FullScreen", ScreenOrientation = ScreenOrientation.SensorPortrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustResize)]
    public class PinActivity : MvxAppCompatActivity<PinViewModel>, View.IOnFocusChangeListener, View.IOnKeyListener, ActionMode.ICallback, CustomAlertDialog.ICustomAlertDialog, View.IOnClickListener
    {
        public static readonly int RC_START_TASK = 11111;

        // Receives the int.TryParse output in OnRefreshPin and is reset to -1 before each parse.
        int parseResult = -1;
        // Holds the entered digits by position: index 0 to 3 match boxes 1 to 4, and -1 marks an
        // empty slot. The boxes themselves only show a bullet, so this array is the only place the
        // digits live.
        int[] PinArray = new int[4] { -1, -1, -1, -1 };
        // Text of whichever box raised the latest TextChanged event, read at the start of
        // OnTextChangePin.
        string selectedPin = "";
        string enteredPin = "";
        // First complete four-digit entry. While it is empty, the next complete entry is treated
        // as a first entry: a new PIN in create mode, or an unlock attempt otherwise. Once set in
        // create mode, the next complete entry is checked against it.
        string confirmPin = "";

        // True when no user record exists or its PIN is empty. It controls the title text, the
        // confirm step and whether fingerprint unlock may be shown.
        bool isInCreatePinMode;
        bool userEnteredAllDigits = false;
        // Digit pulled from a two-character box text in OnTextChangePin, taking whichever
        // character is not the bullet.
        char insertChar;

        EditText editPin1, editPin2, editPin3, editPin4;
        Intent mIntent;
        InputMethodManager inputMethodManager;
        TextView txtvTitle;
        TextView txt_disclaimer;
        FingerprintManagerCompat _fingerprintManager;
        bool _canScan;
        RelativeLayout layoutFingerPrint;
        // Copied from the launching intent and forwarded unchanged to HomeActivity whenever this
        // screen opens it.
        bool ShowNotificationAlert = false;
        string Message;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.AddFlags(WindowManagerFlags.Fullscreen);

            SetContentView(Resource.Layout.PinLayout);

            // Both extras are optional. Without them, ShowNotificationAlert stays false and
            // Message stays null, and HomeActivity then gets no extras.
            if (this.Intent.Extras != null && this.Intent.HasExtra("ShowNotificationAlert"))
            {
                ShowNotificationAlert = this.Intent.GetBooleanExtra("ShowNotificationAlert", false);
            }
            if (this.Intent.Extras != null && this.Intent.HasExtra("message"))
            {
                Message = this.Intent.GetStringExtra("message");
            }
            // Create mode applies both when no user record exists and when a record exists with a
            // null or empty PIN. Only a stored non-empty PIN switches the screen to unlock mode.
            ILocalDatabaseContext _localDBContext = Mvx.Resolve<ILocalDatabaseContext>();
            IUserInfo userData = _localDBContext.UserInfoRepository.Get();
            if (userData != null)
            {
                if (!String.IsNullOrEmpty(userData?.PIN))
                {
                    isInCreatePinMode = false;
                }
                else
                {
                    isInCreatePinMode = true;
                }
            }
            else
            {
                isInCreatePinMode = true;
            }
            

            // CheckIntent is async void, so it runs up to its first unfinished await and returns.
            // View setup continues while the backup is still being read, and any dialog it raises
            // appears later on top of the PIN screen.
            CheckIntent();
            FindViews();
            WireViews();
            SetupViews();

            // The fingerprint button is shown only when three things hold: the stored fingerprint
            // status is non-zero, a PIN already exists, and CheckFingerprintEligibility passes.
            // _fingerprintManager is created only on that path.
            if (HelperMethods.GetFingerPrintStatus(this) != 0)
            {
                if (!isInCreatePinMode)
                {
                    _fingerprintManager = FingerprintManagerCompat.From(this);
                    if (CheckFingerprintEligibility())
                    {
                        layoutFingerPrint.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        layoutFingerPrint.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    layoutFingerPrint.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                layoutFingerPrint.Visibility = ViewStates.Gone;
            }
        }

        // Chooses what to do with a backup read from the intent. OpenFileFromIntent can return
        // true without loading anything, for example when the app was launched normally, so the
        // null check on backupData decides whether any prompt appears. Existing-user cases first
        // call ViewModel.SetPin before prompting.
        private async void CheckIntent()
        {
            bool state= await OpenFileFromIntent();
            if (state)
            {
                if (backupData != null)
                {
                    // GB handles only Patient backups. It offers the import dialog when a local
                    // user exists and the overwrite prompt when none does. Backups of any other
                    // user type produce no prompt.
                    if (AppSettings.CountryCode.Equals("GB"))
                    {
                        if (backupData.UserType == "Patient")
                        {
                            ILocalDatabaseContext _localDBContext = Mvx.Resolve<ILocalDatabaseContext>();
                            IUserInfo userData = _localDBContext.UserInfoRepository.Get();
                            if (userData != null)
                            {
                                ViewModel.SetPin();
                                ShowImportAlert();
                            }
                            else
                            {
                                ShowOverwriteAlert();
                            }
                        }
                    }
                    else if (AppSettings.CountryCode.Equals("SA"))
                    {
                        // SA handles only HCP backups and always uses the overwrite prompt. The
                        // only difference is that SetPin is called first when a local user exists.
                        // Backups of other user types produce no prompt.
                        if (backupData.UserType == "HCP")
                        {
                            ILocalDatabaseContext _localDBContext = Mvx.Resolve<ILocalDatabaseContext>();
                            IUserInfo userData = _localDBContext.UserInfoRepository.Get();
                            if (userData != null)
                            {
                                ViewModel.SetPin();
                                ShowOverwriteAlert();
                            }
                            else
                            {
                                ShowOverwriteAlert();
                            }
                        }
                    }
                    else
                    {
                        // In every other country, a local Patient gets the import dialog only for
                        // a Patient backup and the overwrite prompt otherwise. Any other local
                        // user type is reversed: a backup of a different type gets the import
                        // dialog, and the same type gets the overwrite prompt. With no local user,
                        // the overwrite prompt is used.
                        ILocalDatabaseContext _localDBContext = Mvx.Resolve<ILocalDatabaseContext>();
                        IUserInfo userData = _localDBContext.UserInfoRepository.Get();
                        if (userData != null)
                        {
                            ViewModel.SetPin();
                            if (userData.UserType == "Patient")
                            {
                                if (backupData.UserType == userData.UserType)
                                {
                                    ShowImportAlert();
                                }
                                else
                                {
                                    ShowOverwriteAlert();
                                }
                            }
                            else
                            {
                                if (backupData.UserType != userData.UserType)
                                {
                                    ShowImportAlert();
                                }
                                else
                                {
                                    ShowOverwriteAlert();
                                }
                            }
                        }
                        else
                        {
                            ShowOverwriteAlert();
                        }
                    }
                }
            }
         }

        // Shows the overwrite confirmation with this activity as its listener, so the dialog's
        // answers come back through OnDontSave and OnContinueSave.
        private void ShowOverwriteAlert()
        {
            CustomAlertDialog mAlert = CustomAlertDialog.NewInstance(false, null, this.Resources.GetString(Resource.String.ConfirmOverWrite), this.Resources.GetString(Resource.String.NO), this.Resources.GetString(Resource.String.YES), false);
            mAlert.SetListner(this);
            mAlert.Show(SupportFragmentManager.BeginTransaction(), "dialog");
        }

        // Declining the overwrite leaves all local data and preferences as they are.
        public void OnDontSave()
        {
          
        }

        // Replaces all local data with the loaded backup. backupData must be non-null here, which
        // CheckIntent ensures before it shows the prompt.
        public async void OnContinueSave()
        {
            // These four preference values are read before the wipe because ClerPrefereceValues
            // erases them. They are written back right after, so device-level choices survive the
            // restore.
            int status = HelperMethods.GetFingerPrintStatus(this);
            string language = HelperMethods.GetLanguageStatus(this);
            int firsttimep = HelperMethods.GetPatientHomeFirstTimeStatus(this);
            int firsttimehcp = HelperMethods.GetHCPHomeFirstTimeStatus(this);

            // Preferences, stored files and reminders are cleared before the database is rebuilt,
            // so nothing from the old profile stays behind.
            HelperMethods.ClerPrefereceValues(this);
            await FileUtils.ClearAllData(this);
            HelperMethods.RemoveAllReminders(this);

            HelperMethods.SetFingerPrintStatus(this, status);
            HelperMethods.SetLanguageStatus(this, language);
            HelperMethods.SetPatientHomeFirstTimeStatus(this, firsttimep);
            HelperMethods.SetHCPHomeFirstTimeStatus(this, firsttimehcp);

            // The database is emptied first so that CreateDB fills a clean store from the backup.
            ViewModel.ClearDB();
            ViewModel.CreateDB(backupData);
            if (backupData.NextAssessmentDate.HasValue)
            {
                if (backupData.NextAssessmentDate.HasValue)
                {
                    // A reminder is restored only for a future assessment date. A past or current
                    // date restores no repeat value, message or notification.
                    if (backupData.NextAssessmentDate.Value.LocalDateTime > DateTime.Now)
                    {
                        HelperMethods.SetRepeatValue(this, backupData.RepeatValue);
                        // The .NET DateTime is turned into a java.util.Date and passed through a
                        // Calendar in the default time zone, which yields epoch milliseconds to
                        // store as the notification time.
                        Date date = HelperMethods.DateTimeToNativeDate(backupData.NextAssessmentDate.Value.LocalDateTime);
                        Calendar calendar = Calendar.GetInstance(Java.Util.TimeZone.Default);
                        calendar.TimeInMillis = date.Time;
                        long time = calendar.TimeInMillis;
                        HelperMethods.SetNotificationMessage(this, backupData.NotificationMessage);
                        HelperMethods.SetNotificatoionTime(this, time);


                        // Schedules the local notification for the restored assessment date, in
                        // addition to the stored time and message above.
                        SyneLix.IBDDiskApp.Droid.Native.NotificationManager.SetLocalNotification(this, backupData.NextAssessmentDate.Value.LocalDateTime);
                    }
                }
            }

        }

        // Kept as a field so OnClick can dismiss the import dialog once a button has been handled.
        AlertDialog alertDialog;
        // Builds the import dialog from a custom layout. It can be cancelled by tapping outside,
        // which runs neither button path. Both buttons route to this activity's OnClick, and the
        // checkbox reference is kept so OnClick can read its state.
        private void ShowImportAlert()
        {

            alertDialog = new AlertDialog.Builder(this).Create();
            alertDialog.Window.RequestFeature(WindowFeatures.NoTitle);
            alertDialog.SetCanceledOnTouchOutside(true);
            alertDialog.SetCancelable(true);
            View view = LayoutInflater.Inflate(Resource.Layout.FingerprintDeleteDataAlertView, null);
            alertDialog.SetView(view);
            // Stored in a field because OnClick reads the checkbox when the yes button is pressed.
            OverwriteCheckbox = view.FindViewById<CustomCheckBox>(Resource.Id.cb_confirmation_overwrite);
            Button yesButton = view.FindViewById<Button>(Resource.Id.lbl3);
            Button noButton = view.FindViewById<Button>(Resource.Id.lbl4);
            yesButton.Text = this.Resources.GetString(Resource.String.YES);
            noButton.Text = this.Resources.GetString(Resource.String.NO);

            // Both buttons share one listener, and OnClick tells them apart by view id.
            yesButton.SetOnClickListener(this);
            noButton.SetOnClickListener(this);


            alertDialog.Show();
        }
        // Confirmation checkbox from the most recently shown import dialog. OnClick uses its
        // Checked state to choose between a full replace and a merge.
        SyneLix.IBDDiskApp.Droid.CustomViews.CustomCheckBox OverwriteCheckbox;
        // Handles the import dialog buttons. Yes (lbl3) with the box checked replaces data. Yes
        // without the box checked merges the backup through UpdateDB. No (lbl4) changes nothing.
        // The dialog is dismissed after the chosen work, including any awaited file clearing, has
        // finished.
        public async void OnClick(View v)
        {
            int viewId = v.Id;
            switch (viewId)
            {
                // No leaves the backup unapplied and falls through to dismissing the dialog.
                case Resource.Id.lbl4:
                    break;
                case Resource.Id.lbl3:
                    if (OverwriteCheckbox.Checked)
                    {
                        ILocalDatabaseContext _localDBContext = Mvx.Resolve<ILocalDatabaseContext>();
                        IUserInfo userData = _localDBContext.UserInfoRepository.Get();
                        // A US HCP keeps the profile and settings and clears only patient data,
                        // then merges the backup. UpdateDB runs only when ClearPatientsData
                        // returns true.
                        if (userData!= null && AppSettings.CountryCode.Equals("US") && userData.UserType=="HCP")
                        {
                            if (ViewModel.ClearPatientsData())
                            {
                                ViewModel.UpdateDB(backupData);
                            }
                        }
                        else
                        {
                            // Every other case does the same full replace as OnContinueSave: it
                            // saves and restores four preferences, wipes files and reminders,
                            // rebuilds the database and restores a future reminder.
                            int status = HelperMethods.GetFingerPrintStatus(this);
                            string language = HelperMethods.GetLanguageStatus(this);
                            int firsttimep = HelperMethods.GetPatientHomeFirstTimeStatus(this);
                            int firsttimehcp = HelperMethods.GetHCPHomeFirstTimeStatus(this);

                            HelperMethods.ClerPrefereceValues(this);
                            await FileUtils.ClearAllData(this);
                            HelperMethods.RemoveAllReminders(this);

                            HelperMethods.SetFingerPrintStatus(this, status);
                            HelperMethods.SetLanguageStatus(this, language);
                            HelperMethods.SetPatientHomeFirstTimeStatus(this, firsttimep);
                            HelperMethods.SetHCPHomeFirstTimeStatus(this, firsttimehcp);

                            ViewModel.ClearDB();
                            ViewModel.CreateDB(backupData);
                            if (backupData.NextAssessmentDate.HasValue)
                            {
                                if (backupData.NextAssessmentDate.HasValue)
                                {
                                    if (backupData.NextAssessmentDate.Value.LocalDateTime > DateTime.Now)
                                    {
                                        HelperMethods.SetRepeatValue(this, backupData.RepeatValue);
                                        Date date = HelperMethods.DateTimeToNativeDate(backupData.NextAssessmentDate.Value.LocalDateTime);
                                        Calendar calendar = Calendar.GetInstance(Java.Util.TimeZone.Default);
                                        calendar.TimeInMillis = date.Time;
                                        long time = calendar.TimeInMillis;
                                        HelperMethods.SetNotificationMessage(this, backupData.NotificationMessage);
                                        HelperMethods.SetNotificatoionTime(this, time);
                                        SyneLix.IBDDiskApp.Droid.Native.NotificationManager.SetLocalNotification(this, backupData.NextAssessmentDate.Value.LocalDateTime);
                                    }
                                }
                            }
                         
                        }

                    }
                    else
                    {
                        // With the box unchecked, the backup is merged into the existing database
                        // with no wipe.
                        ViewModel.UpdateDB(backupData);

                    }
                    break;
            }
            if(alertDialog!= null)
            {
                alertDialog.Dismiss();
            }
        }

        
        // Reads a backup from a VIEW intent with a file or content URI, or from a SEND intent
        // whose MIME type starts with "application/" and whose stream extra holds a URI. The
        // result is ReadContent's result for a matching intent and false if an exception escapes.
        // Every other case returns true.
        async Task<bool> OpenFileFromIntent()
        {
            // Starting at true means a missing action or a non-matching intent still counts as
            // success. Callers must therefore check backupData to know whether anything was
            // loaded.
            bool state = true;
            if (Intent.Action != null)
            {
                try
                {
                    // For VIEW intents, file and content schemes are read the same way through
                    // ContentResolver. Any other scheme, or a missing one, leaves state at true.
                    if (Intent.Action.Equals(Intent.ActionView))
                    {
                        if (Intent.Scheme != null)
                        {
                            if (Intent.Scheme.Equals(ContentResolver.SchemeFile))
                            {
                                if (Intent.Data != null)
                                {
                                    Android.Net.Uri uri = Intent.Data;
                                    if (uri != null)
                                    {
                                        bool check = await ReadContent(uri);
                                        if (check)
                                        {
                                            state = true;
                                            return state;
                                        }
                                        else
                                        {
                                            state = false;
                                            return state;
                                        }
                                    }
                                }
                            }
                            else if (Intent.Scheme.Equals(ContentResolver.SchemeContent))
                            {
                                if (Intent.Data != null)
                                {
                                    Android.Net.Uri uri = Intent.Data;
                                    if (uri != null)
                                    {
                                        bool check = await ReadContent(uri);
                                        if (check)
                                        {
                                            state = true;
                                            return state;
                                        }
                                        else
                                        {
                                            state = false;
                                            return state;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (Intent.Action.Equals(Intent.ActionSend))
                    {
                        // The MIME type is checked again here because a SEND intent carries its
                        // file as a URI in EXTRA_STREAM rather than in Data.
                        var type = Intent.Type;

                        if (type != null && type.StartsWith("application/", StringComparison.Ordinal))
                        {
                            if (Intent.GetParcelableExtra(Intent.ExtraStream) != null)
                            {
                                var uri = (Android.Net.Uri)Intent.GetParcelableExtra(Intent.ExtraStream);
                                if (uri != null)
                                {
                                    bool check = await ReadContent(uri);
                                    if (check)
                                    {
                                        state = true;
                                        return state;
                                    }
                                    else
                                    {
                                        state = false;
                                        return state;
                                    }
                                }
                            }
                        }
                    }
                }
                catch(Exception error) 
                {
                    // Errors are logged under the "Decrypt" tag and reported as false, so
                    // CheckIntent shows no prompt.
                    state = false;
                    Log.Error("Decrypt", error.Message);
                }

            }
            return state;
        }
        ImportBackupDataModel backupData;
        // Reads the whole stream as text, decrypts it and deserializes it into backupData. It
        // returns false only if an exception is thrown. On API 23 and above, a failed permission
        // check returns true and leaves backupData unchanged.
        async Task<bool> ReadContent(Android.Net.Uri uri)
        {
            bool sucess = true;
            try
            {
                var text = "";
                StringBuilder data =  new StringBuilder();
                // From API 23, runtime permission is needed first, so the read waits for
                // FileUtils.CheckPermissions. Older versions read the stream directly.
                if ((int)(Build.VERSION.SdkInt) >= 23)
                {

                    bool check = await FileUtils.CheckPermissions();
                    if (check)
                    {
                        System.IO.Stream input = ContentResolver.OpenInputStream(uri);
                        StreamReader r = new StreamReader(input);
                        // ReadLine drops line breaks, so the lines are joined with nothing between
                        // them. For example, "ab" and "cd" on two lines become "abcd" before
                        // decryption.
                        string line = r.ReadLine();
                        while (line != null)
                        {
                            data.Append(line);
                            line = r.ReadLine();
                        }
                        input.Close();
                        r.Close();
                        text = data.ToString();
                        // An empty file skips decryption, so backupData keeps its previous value
                        // and the method still returns true.
                        if(!(text==null || text.Equals("")))
                        {
                            // Any failure in decryption or JSON parsing throws into the catch
                            // below, which makes the method return false.
                            string deString = EncryptionManager.Decrypt(text, "BACKUP_ENCRYPTION_KEY_PLACEHOLDER");
                            backupData = JsonConvert.DeserializeObject<ImportBackupDataModel>(deString);
                        }                       
                    }
                }
                else
                {
                // The pre-API 23 path does the same read, decrypt and deserialize steps without
                // the permission check.
                System.IO.Stream input = ContentResolver.OpenInputStream(uri);
                StreamReader r = new StreamReader(input);
                string line = r.ReadLine();
                while (line != null)
                {
                    data.Append(line);
                    line = r.ReadLine();
                }
                input.Close();
                r.Close();
                    text = data.ToString();
                    if (!(text == null || text.Equals("")))
                    {
                        string deString = EncryptionManager.Decrypt(text, "BACKUP_ENCRYPTION_KEY_PLACEHOLDER");
                        backupData = JsonConvert.DeserializeObject<ImportBackupDataModel>(deString);
                    }
                }
            }
            catch(Exception error)
            {
                sucess = false;
                Log.Error("Decrypt",error.Message);
            }
            return sucess;
        }

        // Looks up every view the activity uses. The disclaimer visibility depends on the country
        // code.
        void FindViews()
        {
            txt_disclaimer = FindViewById<TextView>(Resource.Id.txt_disclaimer);
            txtvTitle = FindViewById<TextView>(Resource.Id.textview_title);
            editPin1 = FindViewById<EditText>(Resource.Id.edittext_pin1);
            editPin2 = FindViewById<EditText>(Resource.Id.edittext_pin2);
            editPin3 = FindViewById<EditText>(Resource.Id.edittext_pin3);
            editPin4 = FindViewById<EditText>(Resource.Id.edittext_pin4);
            layoutFingerPrint = FindViewById<RelativeLayout>(Resource.Id.layoutFingerPrint);

            // Invisible, not Gone, keeps the disclaimer's space in the layout for countries other
            // than IL.
            if (AppSettings.CountryCode.Equals("IL"))
                txt_disclaimer.Visibility = ViewStates.Visible;
            else
                txt_disclaimer.Visibility = ViewStates.Invisible;
        }

        // Only the focused box is subscribed to OnTextChangePin, and it is unsubscribed when focus
        // leaves. Text written into an unfocused box therefore never reaches the handler, while
        // text written into a box right after it takes focus does.
        public void OnFocusChange(View view, bool hasFocus)
        {
            switch (view.Id)
            {
                case Resource.Id.edittext_pin1:
                    if (hasFocus)
                        editPin1.TextChanged += OnTextChangePin;
                    else
                        editPin1.TextChanged -= OnTextChangePin;
                    break;
                case Resource.Id.edittext_pin2:
                    if (hasFocus)
                        editPin2.TextChanged += OnTextChangePin;
                    else
                        editPin2.TextChanged -= OnTextChangePin;
                    break;
                case Resource.Id.edittext_pin3:
                    if (hasFocus)
                        editPin3.TextChanged += OnTextChangePin;
                    else
                        editPin3.TextChanged -= OnTextChangePin;
                    break;
                case Resource.Id.edittext_pin4:
                    if (hasFocus)
                        editPin4.TextChanged += OnTextChangePin;
                    else
                        editPin4.TextChanged -= OnTextChangePin;
                    break;
            }
        }

        // The four boxes share one focus listener, one key listener and one action-mode callback,
        // so all PIN logic runs in this activity.
        void WireViews()
        {
            editPin1.OnFocusChangeListener = this;
            editPin2.OnFocusChangeListener = this;
            editPin3.OnFocusChangeListener = this;
            editPin4.OnFocusChangeListener = this;

            // Because the callback refuses to create an action mode, the copy, cut and paste
            // selection menu never opens on the PIN boxes.
            editPin1.CustomSelectionActionModeCallback = this;
            editPin2.CustomSelectionActionModeCallback = this;
            editPin3.CustomSelectionActionModeCallback = this;
            editPin4.CustomSelectionActionModeCallback = this;

            editPin1.SetOnKeyListener(this);
            editPin2.SetOnKeyListener(this);
            editPin3.SetOnKeyListener(this);
            editPin4.SetOnKeyListener(this);

            layoutFingerPrint.Click += LayoutFingerPrint_Click;


        }

        // The title depends only on the mode chosen in OnCreate. OnRefreshPin changes it later for
        // the confirm step.
        void SetupViews()
        {
            if (isInCreatePinMode)
                txtvTitle.Text = this.Resources.GetString(Resource.String.Create_Pincode_Screen_Create_Pin_Title);
            else
                txtvTitle.Text = this.Resources.GetString(Resource.String.Pincode_Screen_Enter_PIN_Title);
        }

        // Moves each typed digit into PinArray and leaves a bullet in the box. Typical flow: type
        // 5 in empty box 1, which stores index 0 and shows a bullet while focus stays on box 1.
        // Typing 3 then gives "•3", so box 2 receives the bullet and index 1 gets 3.
        void OnTextChangePin(object sender, TextChangedEventArgs e)
        {
            var et = (EditText)sender;
            selectedPin = et.Text;

            if (selectedPin.Length > 0)
            {
                // Two characters means a digit was typed into a box that already shows a bullet.
                // The digit belongs to the next empty box among 2, 3 and 4, falling back to 4 when
                // 2 and 3 are both filled.
                if (selectedPin.Length == 2)
                {
                    int nextFocus = 0;
                    // The bullet may sit on either side of the new digit depending on the cursor,
                    // so whichever character is not the bullet is taken.
                    if (selectedPin[0] == '•')
                        insertChar = selectedPin[1];
                    else
                        insertChar = selectedPin[0];

                    // Focus moves before the bullet is written, so the new box's handler fires
                    // with "•" and ignores it. The digit is then recorded by OnRefreshPin at the
                    // index nextFocus names.
                    if (editPin2.Text.Length == 0)
                    {
                        editPin2.RequestFocus();
                        editPin2.Text = "•";
                        editPin2.SetSelection(editPin2.Text.Length);
                        nextFocus = 1;
                    }
                    else if (editPin3.Text.Length == 0)
                    {
                        editPin3.RequestFocus();
                        editPin3.Text = "•";
                        editPin3.SetSelection(editPin3.Text.Length);
                        nextFocus = 2;

                    }
                    else
                    {
                        editPin4.RequestFocus();
                        editPin4.Text = "•";
                        editPin4.SetSelection(editPin4.Text.Length);
                        nextFocus = 3;
                    }
                    // The original box is reset to a single bullet after it has lost focus, so
                    // this change does not re-enter the handler.
                    et.Text = "•";
                    if (nextFocus > 0)
                    {
                        OnRefreshPin(nextFocus, insertChar.ToString());
                    }

                }
                else
                {
                    // A lone bullet is text this code wrote itself and is ignored. Any other
                    // single character is a digit typed into an empty box.
                    if(!selectedPin.Equals("•"))
                    {
                        // The digit goes into the leftmost box that is empty or is the box being
                        // edited. For example, with box 2 empty, a digit typed in box 3 is stored
                        // at index 1, shown as a bullet in box 2, and box 3 is cleared.
                        if (editPin1.Text.Length == 0 || et.Id == editPin1.Id)
                        {
                            OnRefreshPin(0, selectedPin);
                            editPin1.RequestFocus();
                            editPin1.Text = "•";
                            editPin1.SetSelection(editPin1.Text.Length);
                            if (et.Id != editPin1.Id)
                                et.Text = "";
                        }
                        else if (editPin2.Text.Length == 0 || et.Id == editPin2.Id)
                        {
                            OnRefreshPin(1, selectedPin);
                            editPin2.RequestFocus();
                            editPin2.Text = "•";
                            editPin2.SetSelection(editPin2.Text.Length);
                            if (et.Id != editPin2.Id)
                                et.Text = "";
                        }
                        else if (editPin3.Text.Length == 0 || et.Id == editPin3.Id)
                        {
                            OnRefreshPin(2, selectedPin);
                            editPin3.RequestFocus();
                            editPin3.Text = "•";
                            editPin3.SetSelection(editPin3.Text.Length);
                            if (et.Id != editPin3.Id)
                                et.Text = "";
                        }
                        else
                        {
                            OnRefreshPin(3, selectedPin);
                            editPin4.RequestFocus();
                            editPin4.Text = "•";
                            editPin4.SetSelection(editPin4.Text.Length);
                            if (et.Id != editPin4.Id)
                                et.Text = "";


                        }
                    }

                }


            }
            else
            {
                // An empty box means its digit was deleted, so the matching slot goes back to -1.
                // Any box not matched below falls to the default, which resets slot 0.
                switch (et.Id)
                {
                    case Resource.Id.edittext_pin2:
                        PinArray[1] = -1;
                        break;
                    case Resource.Id.edittext_pin3:
                        PinArray[2] = -1;
                        break;
                    case Resource.Id.edittext_pin4:
                        PinArray[3] = -1;
                        break;
                    default:
                        PinArray[0] = -1;
                        break;
                }
            }
        }

        // Stores a digit and checks whether all four slots are filled. enteredPin collects digits
        // only up to the first empty slot, so {1,2,-1,-1} gives "12" and no action. When the PIN
        // is complete, it either starts the confirm step, checks the unlock attempt, or finishes
        // registration. No await occurs inside, so the work finishes during the call.
        async Task<bool> OnRefreshPin(int position, string txt)
        {
            enteredPin = "";
            userEnteredAllDigits = true;
            parseResult = -1;
            // A character that is not a digit fails to parse and leaves the slot unchanged.
            if (int.TryParse(txt, out parseResult))
            {
                PinArray[position] = parseResult;
            }
            for (int i = 0; i < PinArray.Length; i++)
            {
                if (PinArray[i] < 0)
                {
                    userEnteredAllDigits = false;
                    break;
                }
                else
                {
                    enteredPin += PinArray[i].ToString();
                }
            }
            if (userEnteredAllDigits)
            {
                // An empty confirmPin marks a first complete entry, which is a new PIN in create
                // mode or an unlock attempt otherwise.
                if (confirmPin.Length < 1)
                {
                    confirmPin = enteredPin;

                    //starting 2nd sequence
                    if (isInCreatePinMode)
                    {
                        // In create mode, the first PIN is kept in confirmPin and only the boxes
                        // are cleared, so the next four digits are compared against it.
                        txtvTitle.Text = Resources.GetString(Resource.String.Pincode_Screen_ConfirmPIN_Title);
                        OnClearText(false);
                    }
                    else
                    {
                        // The keyboard is hidden before validation so it is already gone when
                        // HomeActivity starts. The HideSoftKeyboard call also clears focus, which
                        // detaches the text handler from that box.
                        HideSoftKeyboard();

                        if (ViewModel.ValidatePin(enteredPin))
                        {
                            ViewModel.SetUserType();
                            mIntent = new Intent(this, typeof(HomeActivity));
                            mIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                            if (ShowNotificationAlert)
                            {
                                Bundle bundle = new Bundle();
                                bundle.PutBoolean("ShowNotificationAlert", ShowNotificationAlert);
                                bundle.PutString("message", Message);
                                mIntent.PutExtras(bundle);
                            }
                            StartActivity(mIntent);
                            Finish();
                            return true;
                        }
                        else
                        {
                            // A wrong PIN also clears confirmPin, so the next attempt starts over
                            // as a first entry.
                            OnClearText(true);
                        }

                    }
                }
                else
                {
                    //ending 2nd sequence
                    if (ViewModel.ValidatePinRegistration(enteredPin, confirmPin))
                    {
                        // A matching confirmation goes to one of several screens. With an existing
                        // user record, the PIN is saved and HomeActivity opens. Without one, the
                        // destination depends on the country, and GB and the default path hand the
                        // PIN over in a "Pin" extra.
                        HideSoftKeyboard();
                        ILocalDatabaseContext _localDBContext = Mvx.Resolve<ILocalDatabaseContext>();
                        IUserInfo userData = _localDBContext.UserInfoRepository.Get();
                        // A user record without a PIN, which comes from a restored backup, gets
                        // the PIN saved directly and skips registration.
                        if (userData != null)
                        {
                            ViewModel.SavePin(confirmPin);
                            ViewModel.SetUserType();
                            mIntent = new Intent(this, typeof(HomeActivity));
                            mIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                            if (ShowNotificationAlert)
                            {
                                Bundle bundle = new Bundle();
                                bundle.PutBoolean("ShowNotificationAlert", ShowNotificationAlert);
                                bundle.PutString("message", Message);
                                mIntent.PutExtras(bundle);
                            }
                            StartActivity(mIntent);
                            Finish();
                        }
                        else 
                        {
                            // These three paths do not call Finish. Instead, NewTask together with
                            // ClearTask clears the existing task before the next screen starts.
                            if (AppSettings.CountryCode.Equals("GB"))
                            {
                                mIntent = new Intent(this, typeof(RegistrationActivity));
                                Bundle bundle = new Bundle();
                                bundle.PutString("Pin", confirmPin);
                                mIntent.PutExtras(bundle);
                                mIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                                StartActivity(mIntent);
                            }
                            else if (AppSettings.CountryCode.Equals("SA"))
                            {
                                // SaveHCPData is not awaited here, so HomeActivity opens while the
                                // save may still be running.
                                SaveHCPData(confirmPin);
                                AppSettings.UserType = "HCP";
                                mIntent = new Intent(this, typeof(HomeActivity));
                                mIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                                StartActivity(mIntent);
                            }
                            else
                            {
                                mIntent = new Intent(this, typeof(UserConfirmationActivity));
                                Bundle bundle = new Bundle();
                                bundle.PutString("Pin", confirmPin);
                                mIntent.PutExtras(bundle);
                                mIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                                StartActivity(mIntent);
                            }
                        }
                        return true;
                    }
                    // If the confirmation does not match, both entries are thrown away and the
                    // user is asked to create a PIN again.
                    txtvTitle.Text = this.Resources.GetString(Resource.String.Create_Pincode_Screen_Create_Pin_Title);
                    OnClearText(true);
                    return false;
                }
            }

            return false;
        }

       

        // Resets the digit slots and empties all four boxes, optionally dropping the saved first
        // entry. PinArray is replaced first, so every slot is cleared even for boxes whose text
        // change is not observed.
        void OnClearText(bool clearConfirm = false)
        {
            PinArray = new int[4] { -1, -1, -1, -1 };
            // Box 1 takes focus first, so the next digit lands in the first box and only box 1's
            // handler sees the clearing.
            editPin1.RequestFocus();
            editPin1.Text = "";
            editPin2.Text = "";
            editPin3.Text = "";
            editPin4.Text = "";
            if (clearConfirm)
                confirmPin = "";
        }

        // Needs a focused view for its window token and does nothing without one. Clearing focus
        // afterwards also detaches OnTextChangePin from that box.
        public void HideSoftKeyboard()
        {
            if (CurrentFocus == null)
            {
                return;
            }
            inputMethodManager = (InputMethodManager)GetSystemService(Activity.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
            CurrentFocus.ClearFocus();
        }

        // Forwards permission results to the Permissions plugin, so permission requests made
        // through that plugin receive their answers.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            return false;
        }

        // Returning false stops the action mode from starting, which blocks the text selection
        // menu on the PIN boxes.
        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            return false;
        }

        public void OnDestroyActionMode(ActionMode mode)
        {

        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            return false;
        }

        // On a Delete key press, clears the rightmost non-empty box, moving 4 to 1, and focuses
        // it. The text handler then resets that digit slot. If the key came from a different box
        // that still has text, that box is re-masked with a bullet. Returning false lets the
        // view's own key handling run as well.
        public bool OnKey(View view, [GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Android.Views.Keycode.Del && e.Action == KeyEventActions.Down)
            {
                // Box 4 is checked first, so deletion always removes the last entered digit,
                // whichever box has focus.
                if (editPin4.Text.Length > 0)
                {
                    editPin4.RequestFocus();
                    editPin4.Text = "";
                }
                else if (editPin3.Text.Length > 0)
                {
                    // Example: focus on box 1, box 2 filled and boxes 3 and 4 empty. Box 1 is
                    // re-masked, box 2 takes focus and is cleared, and slot 1 returns to -1.
                    if (editPin3.Id != view.Id && ((EditText)view).Text.Length > 0)
                    {
                        ((EditText)view).Text = "•";
                    }
                    editPin3.RequestFocus();
                    editPin3.Text = "";
                }
                else if (editPin2.Text.Length > 0)
                {
                    if (editPin2.Id != view.Id && ((EditText)view).Text.Length > 0)
                    {
                        ((EditText)view).Text = "•";
                    }
                    editPin2.RequestFocus();
                    editPin2.Text = "";
                }
                else
                {
                    if (editPin1.Id != view.Id && ((EditText)view).Text.Length > 0)
                    {
                        ((EditText)view).Text = "•";
                    }
                    editPin1.RequestFocus();
                    if (editPin1.Text.Length > 0)
                        editPin1.Text = "";
                }
            }
            return false;
        }
        // Wraps the base context with LocaleHelper.wrap before the activity uses it, so resources
        // in this activity are resolved through the returned context.
        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }

        // Passes only when the device has fingerprint hardware, a secure lock screen and at least
        // one enrolled fingerprint. The first failed check returns false and records it in
        // _canScan. _fingerprintManager must already be assigned.
        bool CheckFingerprintEligibility()
        {

            _canScan = true;
            if (!_fingerprintManager.IsHardwareDetected)
            {
                _canScan = false;
                return _canScan;

            }
            var keyguardManager = (KeyguardManager)GetSystemService(KeyguardService);
            if (!keyguardManager.IsKeyguardSecure)
            {
                _canScan = false;
                return _canScan;
            }
            if (!_fingerprintManager.HasEnrolledFingerprints)
            {
                _canScan = false;
                return _canScan;
            }

            return _canScan;
        }

        // Opens HomeActivity the same way as a correct PIN, forwarding the notification extras,
        // without calling ValidatePin.
        public void AuthenticationSuccessful()
        {
            ViewModel.SetUserType();
            mIntent = new Intent(this, typeof(HomeActivity));
            mIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            if (ShowNotificationAlert)
            {
                Bundle bundle = new Bundle();
                bundle.PutBoolean("ShowNotificationAlert", ShowNotificationAlert);
                bundle.PutString("message", Message);
                mIntent.PutExtras(bundle);
            }
            StartActivity(mIntent);
            Finish();
        }


        // The fingerprint dialog opens only if the UseFingerprint permission is already granted.
        // Otherwise the tap does nothing, because no permission request is made here.
        private void LayoutFingerPrint_Click(object sender, EventArgs e)
        {
            Android.Content.PM.Permission permissionCheck = ContextCompat.CheckSelfPermission(this, Manifest.Permission.UseFingerprint);

            if (permissionCheck == Android.Content.PM.Permission.Granted)
            {
                new FingerprintDialogFragment().Show(SupportFragmentManager, null);
            }
        }

        // The async void wrapper lets OnRefreshPin start the save and continue at once, without
        // waiting for ViewModel.SaveHCPData to complete.
        async void SaveHCPData(string pin)
        {
            await ViewModel.SaveHCPData(pin);
        }

    }
}
