/*
 * Shows one stored assessment result as a nine-section chart and lets the user email it as a PDF,
 * print it, or delete it. OnCreate reads the intent extras first, because InitActivity fills the
 * patient header from mPatient and HandleEvents wires up the views that InitActivity looked up. It
 * then asks the view model for the assessment named by APIID, and PopulateChart draws that
 * assessment's section scores on every resume. The delete confirmation and the informational alert
 * share one dialog listener, so the isFromDelete flag records which dialog is open. Displayed
 * dates put the day first for GB, AU and NZ and the month first everywhere else.
 */
using Android.App;
using Android.Print;
using SyneLix.IBDDiskApp.Core.ViewModels.Assessment;
using SyneLix.IBDDiskApp.Core;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Droid.CustomViews;
using MvvmCross.Droid.Support.V7.AppCompat;
using System;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Locations;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using System.Collections.Generic;
using Android.Telephony;
using SyneLix.IBDDiskApp.Droid.Adapters;
using Android.Views;
using Android.Widget;
using Stream = System.IO.Stream;
using Java.IO;
using File = System.IO.File;
using Permission = Android.Content.PM.Permission;
using Android.Graphics.Pdf;
using System.Linq;
using SyneLix.IBDDiskApp.Data.Realm.DTOs;
using Android.Support.V4.Content;
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    /// <summary>
    /// Result screen for a single assessment. The patient name, birth date and patient-specific
    /// headers are shown only when AppSettings.UserType is HCP.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base",
        MainLauncher = false, ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait, Name = "synelix.humirapp.droid.activities.AssessmentResultActivity")]
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class AssessmentResultActivity : MvxAppCompatActivity<AssessmentResultViewModel>, View.IOnClickListener, CustomAlertDialog.ICustomAlertDialog
    {
        /// <summary>
        /// Raw base context captured in AttachBaseContext before the locale wrap. CreatePDFandPrint
        /// checks whether it is an Activity to choose the context it prints with.
        /// </summary>
        private Context mContext;

        Chart mChart;

        TextView tvDateTimeAssessment;

        TextView tvScoreHeader;

        RelativeLayout rlPatientDetails;

        RelativeLayout rlEmail;

        RelativeLayout rlPrint;

        RelativeLayout rlRemove;

        TextView tvPatientName;

        TextView tvDateofBirth;

        TextView tvDateofBirthHeader;

        TextView tvLastAssessmentDate;

        View VerticalLine;

        View Line;

        /// <summary>
        /// Identifier of the assessment, taken from the APIID extra. It is used both to load the
        /// result and to delete it, and it stays null when the extra is absent.
        /// </summary>
        string APIID;

        /// <summary>
        /// Patient read from the PatientDetails JSON extra and set only for HCP users. When it is
        /// null, the name and birth-date views keep their layout text.
        /// </summary>
        IPatient mPatient;

        /// <summary>
        /// Set from the AlertNeeded extra. When true, OnCreate shows the informational alert before
        /// the views are initialised.
        /// </summary>
        bool AlertNeeded;

        bool HomeVisible;

        /// <summary>
        /// Tells the shared dialog callbacks whether the open dialog is the delete confirmation.
        /// Only then does OnContinueSave remove the assessment.
        /// </summary>
        bool isFromDelete;

        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);

            //StatusBar  
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                // Status bar colouring needs API 21 or later. Clearing translucency and enabling
                // system bar backgrounds lets SetStatusBarColor take effect.
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(HelperMethods.GetColorFromResourceId(Resource.Color.SyneLixDarkGreenColor, this));
            }

            SetContentView(Resource.Layout.activity_assessment_result);

            // Each extra is read only when present, so a missing extra leaves its field at null or
            // false.
            if (Intent.Extras != null && Intent.HasExtra("APIID"))
            {
                APIID = Intent.GetStringExtra("APIID");
            }

            // Patient details are deserialised only for HCP users, and InitActivity relies on this
            // when it checks mPatient.
            if (AppSettings.UserType == "HCP" && Intent.Extras != null && Intent.HasExtra("PatientDetails"))
            {
                mPatient = JsonConvert.DeserializeObject<Patient>(Intent.GetStringExtra("PatientDetails"));
            }

            if (Intent.Extras != null && Intent.HasExtra("AlertNeeded"))
            {
                AlertNeeded = Intent.GetBooleanExtra("AlertNeeded", false);
            }

            if (Intent.Extras != null && Intent.HasExtra("HomeVisible"))
            {
                HomeVisible = Intent.GetBooleanExtra("HomeVisible", false);
            }

            FindViewById<View>(Resource.Id.imgHamburger).Visibility = ViewStates.Visible;
            FindViewById<TextView>(Resource.Id.title).Text = Resources.GetString(Resource.String.lbl_assessment_result);

            // The alert is shown before InitActivity, so it does not depend on any looked-up view.
            if (AlertNeeded)
                ShowCustomAlert();

            // Order matters: InitActivity reads mPatient and looks up the views that HandleEvents
            // then attaches listeners to, and the assessment is requested last.
            InitActivity();
            HandleEvents();
            GetLatestAssessmentDetails(APIID);

        }

        protected override void OnResume()
		{
            // The chart is rebuilt on every resume from the view model's current section scores.
            // OnCreate's GetLatestAssessmentDetails requested these before the first resume.
            PopulateChart();
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            base.OnResume();
        }

        private void InitActivity()
        {
            mChart = FindViewById<Chart>(Resource.Id.chart);
            rlPatientDetails = FindViewById<RelativeLayout>(Resource.Id.rlPatientDetails);
            Line = FindViewById<View>(Resource.Id.line1);
            rlEmail = FindViewById<RelativeLayout>(Resource.Id.rlEmail);
            rlPrint = FindViewById<RelativeLayout>(Resource.Id.rlPrint);
            tvPatientName = FindViewById<TextView>(Resource.Id.tvPatientName);
            tvDateofBirth = FindViewById<TextView>(Resource.Id.tvDateofBirth);
            tvDateofBirthHeader = FindViewById<TextView>(Resource.Id.tvDateofBirthHeader);
            tvDateTimeAssessment = FindViewById<TextView>(Resource.Id.tvDateTimeAssessment);
            tvScoreHeader = FindViewById<TextView>(Resource.Id.tvScoreHeader);
            VerticalLine = FindViewById<View>(Resource.Id.line);
            rlRemove = FindViewById<RelativeLayout>(Resource.Id.rlRemove);
            tvLastAssessmentDate = FindViewById<TextView>(Resource.Id.tvLastAssessmentDate);

            // AU and NZ use their own colour for the last-assessment date, and every other country
            // code uses the dark green.
            if (AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ"))
            {
                tvLastAssessmentDate.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.AustraliaBackColor, this));
            }
            else
            {
                tvLastAssessmentDate.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.SyneLixDarkGreenColor, this));
            }

            if (AppSettings.UserType == "HCP")
            {
                rlPatientDetails.Visibility = ViewStates.Visible;
                Line.Visibility = ViewStates.Visible;

                tvDateTimeAssessment.SetText(Resource.String.lbl_date_of_assessment);
                tvScoreHeader.SetText(Resource.String.lbl_patient_score);

                // The displayed name falls back in order: first and last name, first name alone,
                // last name alone, then the patient id. Empty strings count as missing.
                if (mPatient != null)
                {
                    if (mPatient.FirstName != null && mPatient.LastName != null && !mPatient.LastName.Equals("") && !mPatient.FirstName.Equals(""))
                    {
                        tvPatientName.Text = mPatient.FirstName + " " + mPatient.LastName;
                    }
                    else if (mPatient.FirstName != null && !mPatient.FirstName.Equals(""))
                    {
                        tvPatientName.Text = mPatient.FirstName;
                    }
                    else if (mPatient.LastName != null && !mPatient.LastName.Equals(""))
                    {
                        tvPatientName.Text = mPatient.LastName;
                    }
                    else
                    {
                        tvPatientName.Text = mPatient.PatientId;
                    }

                    ViewModel.PatientID = mPatient.PatientId;

                    if (mPatient.DOB != null)
                    {
                        try
                        {
                            // The birth date must match dd/MM/yyyy exactly. Any other text throws,
                            // and the catch hides the birth-date header and divider while the name
                            // keeps the age-less text already set above.
                            DateTime date = DateTime.ParseExact(mPatient.DOB, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                            // Only 01/01/0001 fails this test. For any other date the name is
                            // rewritten with the age in brackets and no space, so a first name
                            // with an age of 34 ends in (34).
                            if (date > DateTime.MinValue)
                            {
                                tvPatientName.Visibility = Android.Views.ViewStates.Visible;

                                if (mPatient.FirstName != null && mPatient.LastName != null && !mPatient.LastName.Equals("") && !mPatient.FirstName.Equals(""))
                                    tvPatientName.Text = mPatient.FirstName + " " + mPatient.LastName + "(" + SyneLix.IBDDiskApp.Core.HelperMethods.GetCurrentAge(date) + ")";
                                else if (mPatient.FirstName != null && !mPatient.FirstName.Equals(""))
                                    tvPatientName.Text = mPatient.FirstName + "(" + SyneLix.IBDDiskApp.Core.HelperMethods.GetCurrentAge(date) + ")";
                                else if (mPatient.LastName != null && !mPatient.LastName.Equals(""))
                                    tvPatientName.Text = mPatient.LastName + "(" + SyneLix.IBDDiskApp.Core.HelperMethods.GetCurrentAge(date) + ")";
                                else
                                    tvPatientName.Text = mPatient.PatientId + "(" + SyneLix.IBDDiskApp.Core.HelperMethods.GetCurrentAge(date) + ")";
                            }

                            string numberExtension;
                            // Ordinal suffix for the English display. Days 1, 21 and 31 get st, 2
                            // and 22 get nd, 3 and 23 get rd, and all others, including 11, 12 and
                            // 13, get th, so day 22 shows as 22nd.
                            switch (date.Day)
                            {
                                case 1:
                                case 21:
                                case 31:
                                    numberExtension = "st";
                                    break;
                                case 2:
                                case 22:
                                    numberExtension = "nd";
                                    break;
                                case 3:
                                case 23:
                                    numberExtension = "rd";
                                    break;
                                default:
                                    numberExtension = "th";
                                    break;
                            }

                            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                            // The ordinal format is used only when the stored language preference
                            // is en. An unset preference reads as an empty string and takes the
                            // plain dd MMM yyyy branch.
                            var lang = prefs.GetString("language", "");
                            if (lang.Equals("en"))
                            {
                                // The suffix is quoted so the formatter emits it literally. The
                                // format begins with a space, so the text shown begins with one
                                // too.
                                string formmatedDate = HelperMethods.DisplayFormmatedDate(" dd'" + numberExtension + "' MMM yyyy", date);

                                // Any periods in the formatted text are stripped before it is
                                // shown.
                                if (formmatedDate.Contains("."))
                                {
                                    formmatedDate = formmatedDate.Replace(".", "");
                                }

                                tvDateofBirth.Text = formmatedDate;
                            }
                            else
                            {
                                tvDateofBirth.Text = HelperMethods.DisplayFormmatedDate("dd MMM yyyy", date);
                            }

                            tvDateofBirthHeader.Visibility = ViewStates.Visible;
                            VerticalLine.Visibility = ViewStates.Visible;
                        }
                        catch (Exception)
                        {
                            tvDateofBirth.Text = "";
                            tvDateofBirthHeader.Visibility = ViewStates.Gone;
                            VerticalLine.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        // With no birth date, the field is cleared and its header and divider are
                        // hidden, the same as on the parse-failure path.
                        tvDateofBirth.Text = "";
                        tvDateofBirthHeader.Visibility = ViewStates.Gone;
                        VerticalLine.Visibility = ViewStates.Gone;
                    }
                }
            }
            else
            {
                // Non-HCP users see the date-and-time and score labels and no patient block.
                tvDateTimeAssessment.SetText(Resource.String.lbl_date_time_result);
                tvScoreHeader.SetText(Resource.String.lbl_score);
                rlPatientDetails.Visibility = ViewStates.Gone;
                Line.Visibility = ViewStates.Gone;
            }
        }

        private void HandleEvents()
        {
            // The hamburger and the back arrow both simply finish the activity in OnClick.
            FindViewById<View>(Resource.Id.imgHamburger).SetOnClickListener(this);
            FindViewById<View>(Resource.Id.backArrow).SetOnClickListener(this);
            rlEmail.SetOnClickListener(this);
            rlPrint.SetOnClickListener(this);
            rlRemove.SetOnClickListener(this);
        }

        /// <summary>
        /// On API 23 and above, email and print first await FileUtils.CheckPermissions and continue
        /// only when it returns true; if it returns false the tap does nothing. Below API 23 they
        /// proceed directly, since runtime permissions begin at API 23.
        /// </summary>
        public async void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.imgHamburger:
                    Finish();
                    break;
                case Resource.Id.backArrow:
                    Finish();
                    break;
                case Resource.Id.rlEmail:

                    if ((int)Build.VERSION.SdkInt >= 23)
                    {
                        bool requestStatus = await FileUtils.CheckPermissions();

                        if (requestStatus == true)
                        {
                            CreatePDFandMail();
                        }
                    }
                    else
                    {
                        CreatePDFandMail();
                    }


                    break;
                case Resource.Id.rlPrint:

                    if ((int)Build.VERSION.SdkInt >= 23)
                    {
                        bool requestStatus = await FileUtils.CheckPermissions();

                        if (requestStatus == true)
                        {
                            CreatePDFandPrint();
                        }
                    }
                    else
                    {
                        CreatePDFandPrint();
                    }

                    break;
                case Resource.Id.rlRemove:
                    ShowDeleteConfirmationAlert();
                    break;
                case Resource.Id.frameAssessment:
                    break;
                case Resource.Id.fragment_chart:
                    break;

            }
        }

        /// <summary>
        /// Closes the screen only when the view model reports that the delete succeeded. On failure
        /// the result stays visible.
        /// </summary>
        void RemoveAssessment()
        {
            if (ViewModel.DeleteItemFromDB(APIID))
                Finish();
        }

        private void GetLatestAssessmentDetails(string apiId)
        {
            // Loads the assessment by id into the view model. The formatted date below is built
            // from the AssessmentDate this call sets.
            ViewModel.GetLatestAssessment(apiId);

            // Month-first date with a 12-hour time. GB, AU and NZ switch to day-first.
            string dateFormat = "MM-dd-yyyy | hh:mm a";

            if (AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ"))
            {
                dateFormat = "dd-MM-yyyy | hh:mm a";
            }

            // Normalises the meridiem marker across cultures: a.m., p.m. and lower-case am and pm
            // all become AM or PM, so 09:05 p.m. shows as 09:05 PM.
            ViewModel.DateTimeFormatted = HelperMethods.DisplayFormmatedDate(dateFormat, ViewModel.AssessmentDate).Replace("a.m.","AM").Replace("p.m.","PM").Replace("am","AM").Replace("pm","PM");
        }

        private void PopulateChart()
        {
            mChart.SetPathColor1(HelperMethods.GetColorFromResourceId(Resource.Color.chartLineColor, this));

            // Keys act as angles: the nine sections sit at 0, K, 2K up to 8K, where K is
            // AppConstants.KeyDegreeSeparate. Dictionary.Add throws on a repeated key, so the keys
            // stay distinct only while K is non-zero.
            Dictionary<int, ChartModel> DicChart = new Dictionary<int, ChartModel>();

            // High and low scores are both set to the one section score, so each section holds a
            // single value, drawn as a single path below.
            ChartModel chartModel = new ChartModel { FillColor = Resource.Color.sectionEarningsFare, SectionValue = Resources.GetString(Resource.String.sec_earning), HighScore = ViewModel.EDUCATIONANDWORK, LowScore = ViewModel.EDUCATIONANDWORK };
            DicChart.Add(0, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionSleep, SectionValue = Resources.GetString(Resource.String.sec_sleep), HighScore = ViewModel.SLEEP, LowScore = ViewModel.SLEEP };
            DicChart.Add(AppConstants.KeyDegreeSeparate, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionEnergyFatigue, SectionValue = Resources.GetString(Resource.String.sec_energy), HighScore = ViewModel.ENERGY, LowScore = ViewModel.ENERGY };
            DicChart.Add(AppConstants.KeyDegreeSeparate * 2, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionPhysicadEmotionalWell, SectionValue = Resources.GetString(Resource.String.sec_emotion), HighScore = ViewModel.EMOTIONS, LowScore = ViewModel.EMOTIONS };
            DicChart.Add(AppConstants.KeyDegreeSeparate * 3, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionBodyImage, SectionValue = Resources.GetString(Resource.String.sec_body), HighScore = ViewModel.BODYIMAGE, LowScore = ViewModel.BODYIMAGE };
            DicChart.Add(AppConstants.KeyDegreeSeparate * 4, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionSexualFuntion, SectionValue = Resources.GetString(Resource.String.sec_sexual), HighScore = ViewModel.SEXUALFUNCTIONS, LowScore = ViewModel.SEXUALFUNCTIONS };
            DicChart.Add(AppConstants.KeyDegreeSeparate * 5, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionJoint, SectionValue = Resources.GetString(Resource.String.sec_joint), HighScore = ViewModel.JOINTPAIN, LowScore = ViewModel.JOINTPAIN };
            DicChart.Add(AppConstants.KeyDegreeSeparate * 6, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionAbdominal, SectionValue = Resources.GetString(Resource.String.sec_abdominal), HighScore = ViewModel.ABDOMINALPAIN, LowScore = ViewModel.ABDOMINALPAIN };
            DicChart.Add(AppConstants.KeyDegreeSeparate * 7, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionRegulationDeficit, SectionValue = Resources.GetString(Resource.String.sec_regulation), HighScore = ViewModel.REGULATINGDEFECATION, LowScore = ViewModel.REGULATINGDEFECATION };
            DicChart.Add(AppConstants.KeyDegreeSeparate * 8, chartModel);

            chartModel = new ChartModel { FillColor = Resource.Color.sectionInterpersonal, SectionValue = Resources.GetString(Resource.String.sec_interpersonal), HighScore = ViewModel.INTERPERSONALINTERACTIONS, LowScore = ViewModel.INTERPERSONALINTERACTIONS };
            DicChart.Add(AppConstants.KeyDegreeSeparate * 9, chartModel);

            // The chart gets the new values, switches to single-path mode and is invalidated so it
            // redraws.
            mChart.SetChartValues(DicChart);
            mChart.SetSiglePath(true);
            mChart.Invalidate();

        }

        private void ShowDeleteConfirmationAlert()
        {
            // The flag is set before showing the dialog so the shared OnContinueSave knows the
            // delete confirmation is the one being answered.
            isFromDelete = true;
            CustomAlertDialog alert = CustomAlertDialog.NewInstance(false, null, Resources.GetString(Resource.String.alert_delete_confirm), Resources.GetString(Resource.String.btn_yes_remove),
                Resources.GetString(Resource.String.btn_no_cancel), false);
            alert.SetListner(this);
            alert.Show(SupportFragmentManager.BeginTransaction(), "dialog");
        }

        private void ShowCustomAlert()
        {
            // Cleared so that confirming this informational alert never triggers a delete.
            isFromDelete = false;
            CustomAlertDialog alert = CustomAlertDialog.NewInstance(false, null, Resources.GetString(Resource.String.alert_assmessage), null,
                Resources.GetString(Resource.String.lbl_ok_conf), true);
            alert.SetListner(this);
            alert.Show(SupportFragmentManager.BeginTransaction(), "dialog");
        }

        /// <summary>
        /// Positive-button callback shared by both dialogs. It removes the assessment only for the
        /// delete confirmation.
        /// </summary>
        public void OnContinueSave()
        {
            if (isFromDelete)
            {
                RemoveAssessment();
            }
        }

        public void OnDontSave()
        {
            // Cancelling resets the flag, so a later confirm from another dialog cannot delete.
            isFromDelete = false;
        }

        /// <summary>
        /// Prepares the chart and hands it to the system print service through GenericPrintAdapter.
        /// The profile is loaded first so the chart carries the patient name and id, and the same
        /// assessment date fills all three SetDates slots.
        /// </summary>
        void CreatePDFandPrint()
        {
            if (mChart != null)
            {
                ViewModel.LoadPatientProfile();

                mChart.SetUserInfo(ViewModel.PatientName, ViewModel.GraphPatientID);

                string dateFormat = "MM-dd-yyyy";

                if (AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ"))
                {
                    dateFormat = "dd-MM-yyyy";
                }

                mChart.SetDates(HelperMethods.DisplayFormmatedDate(dateFormat, ViewModel.AssessmentDate), HelperMethods.DisplayFormmatedDate(dateFormat, ViewModel.AssessmentDate),
                    HelperMethods.DisplayFormmatedDate(dateFormat, ViewModel.AssessmentDate));

                // mContext is the unwrapped base context from AttachBaseContext. When it is not an
                // Activity, the activity itself supplies the print service and the adapter's
                // context.
                if (mContext is Activity)
                {
                    PrintManager printMgr = (PrintManager)mContext.GetSystemService(Context.PrintService);

                    GenericPrintAdapter printAdapter = new GenericPrintAdapter(mContext, mChart);

                    printMgr.Print("Printing Result", printAdapter, null);
                }
                else
                {
                    PrintManager printMgr = (PrintManager)GetSystemService(Context.PrintService);

                    GenericPrintAdapter printAdapter = new GenericPrintAdapter(this, mChart);

                    printMgr.Print("Printing Result", printAdapter, null);
                }
            }

        }

        /// <summary>
        /// Draws the chart onto a one-page PDF and saves it as Assessment.pdf in the Assessment
        /// folder. It then opens an email chooser with that file attached and a subject and body
        /// filled from the view model.
        /// </summary>
        void CreatePDFandMail()
        {
            if (mChart != null)
            {
                ViewModel.LoadPatientProfile();

                mChart.SetUserInfo(ViewModel.PatientName, ViewModel.GraphPatientID);

                string dateFormat = "MM-dd-yyyy";

                if (AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ"))
                {
                    dateFormat = "dd-MM-yyyy";
                }

                mChart.SetDates(HelperMethods.DisplayFormmatedDate(dateFormat, ViewModel.AssessmentDate), HelperMethods.DisplayFormmatedDate(dateFormat, ViewModel.AssessmentDate),
                    HelperMethods.DisplayFormmatedDate(dateFormat, ViewModel.AssessmentDate));

                PdfDocument document = new PdfDocument();

                // The page is 3508 wide by 2480 high and numbered 1. The chart draws itself onto
                // it through DrawPDF, and the page must be finished before the document is
                // written.
                PdfDocument.PageInfo pageInfo = new PdfDocument.PageInfo.Builder(3508, 2480, 1).Create();

                PdfDocument.Page page = document.StartPage(pageInfo);

                mChart.DrawPDF(page, this);

                document.FinishPage(page);

                String outputFile = System.IO.Path.Combine(FileUtils.CurrentFolder("Assessment", ApplicationContext), "Assessment.pdf");

                Java.IO.File file = new Java.IO.File(outputFile);

                // Any previous export is removed first, so the attachment always holds the result
                // just drawn.
                if (file.Exists())
                    file.Delete();

                System.IO.FileStream fileStream = new global::System.IO.FileStream(outputFile, System.IO.FileMode.Create);

                try
                {
                    document.WriteTo(fileStream);

                }
                catch (System.IO.IOException)
                {

                }

                // Closing the stream flushes the written PDF to disk before the file is attached.
                fileStream.Close();
                document.Close();

                Intent email = new Intent(Intent.ActionSend);

                // A FileProvider content URI lets the mail app read a file in app storage, since
                // plain file URIs cannot be shared from API 24 onward.
                var attachment = FileProvider.GetUriForFile(this, "com.synelix.ibddiskapp.provider", file);

                file.SetReadable(true, true);
                
                // The subject and body templates both take the view model's FirstName. The body
                // also takes the assessment date with slashes, day-first for GB, AU and NZ.
                String subject = string.Format(Resources.GetString(Resource.String.lbl_subject_email), ViewModel.FirstName);

                email.PutExtra(Intent.ExtraSubject, subject);

                string bodyDateFormat = "MM/dd/yyyy";

                if(AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ")){
                    bodyDateFormat = "dd/MM/yyyy";
                }


                String body = string.Format(Resources.GetString(Resource.String.lbl_subject_email_body), ViewModel.FirstName, HelperMethods.DisplayFormmatedDate(bodyDateFormat, ViewModel.AssessmentDate));

                email.PutExtra(Intent.ExtraText, body);
                email.PutExtra(Intent.ExtraStream, attachment);

                // The message/rfc822 type steers the chooser towards email clients.
                email.SetType("message/rfc822");

                StartActivity(Intent.CreateChooser(email, "Send Mail..."));

            }
        }

        protected override void AttachBaseContext(Context @base)
        {
            // The unwrapped context is kept for CreatePDFandPrint. The activity itself runs on the
            // LocaleHelper-wrapped context, so its resources follow the app language.
            this.mContext = @base;
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
