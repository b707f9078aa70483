/*
 * Shows a chart that compares two or three stored assessments picked by ID. From it the user can
 * open a dialog with one section's scores, email the chart as a PDF, or print it. OnCreate reads
 * the recent, past and optional old IDs from the intent, plus a JSON patient for HCP users.
 * InitActivity then fills the patient header, LoadHistoryFromDB loads the assessments, and
 * PopulateChart matches the IDs and gives the chart ten section models. Each step reads fields set
 * by the one before it. Section taps arrive through OnClickSection and button taps through
 * OnClick, and dates are formatted according to AppSettings.CountryCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Pdf;
using Android.OS;
using Android.Print;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Java.IO;
using MvvmCross.Droid.Support.V7.AppCompat;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Droid.Adapters;
using SyneLix.IBDDiskApp.Droid.CustomViews;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core;
using Newtonsoft.Json;
using SyneLix.IBDDiskApp.Data.Realm.DTOs;
using System.IO;
using System.Globalization;
using Android.Preferences;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    /// <summary>
    /// Preserve(AllMembers = true) keeps every member through linking. The class receives chart
    /// section taps through IChartListener.OnClickSection and view clicks through
    /// View.IOnClickListener.OnClick.
    /// </summary>
    [Android.Runtime.Preserve(AllMembers = true)]
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base", MainLauncher = false, Name = "synelix.humirapp.droid.activities.DateComparisonActivity", ScreenOrientation = ScreenOrientation.SensorPortrait)]
    public class DateComparisonActivity : MvxAppCompatActivity<DateComparisonViewModel>, IChartListener, View.IOnClickListener
    {
        /// <summary>
        /// Holds the unwrapped context passed to AttachBaseContext, which runs before OnCreate.
        /// CreatePDFandPrint uses it for the print service and adapter when it is an Activity.
        /// </summary>
        Context mContext;
        Chart mChart;

        /// <summary>
        /// Set while a section dialog is open, so repeated taps cannot stack dialogs.
        /// AlertDialog_DismissEvent clears it.
        /// </summary>
        bool isShown = false;
        RelativeLayout rlPatientDetails;
        /// <summary>
        /// The three IDs are matched against IAssessment.APIID in PopulateChart. OldID stays null
        /// unless the intent carries "OldId", and a null OldID switches the screen to the two-date
        /// layout.
        /// </summary>
        private string RecentID;
        private string PastID;
        private string OldID;
        /// <summary>
        /// Filled by LoadHistoryFromDB and sorted newest first. It stays null for an HCP user when
        /// no patient was passed in.
        /// </summary>
        public List<IAssessment> mListAssessments;
        RelativeLayout rlEmail;
        RelativeLayout rlPrint;
        IPatient mPatient;
        TextView tvPatientName, tvDOBValue, tvDOB;
        View imgOldDate;
        TextView tvOldDate;
        protected override void OnCreate(Bundle bundle)
        {
            // On API 21 and later the translucent status bar flag is swapped for drawing a white
            // system bar background, since SetStatusBarColor only takes effect with
            // DrawsSystemBarBackgrounds set.
            base.OnCreate(bundle);
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(HelperMethods.GetColorFromResourceId(Resource.Color.colorWhite, this));
            }
            SetContentView(Resource.Layout.activity_date_comparision);
            // Every extra is optional; a missing one leaves its field null. They must be read
            // before InitActivity, which checks OldID and mPatient.
            if(Intent.Extras!=null && Intent.HasExtra("RecentId"))
            {
                RecentID = Intent.GetStringExtra("RecentId");
            }
            if (Intent.Extras != null && Intent.HasExtra("PastId"))
            {
                PastID = Intent.GetStringExtra("PastId");
            }
            if (Intent.Extras != null && Intent.HasExtra("OldId"))
            {
                OldID = Intent.GetStringExtra("OldId");
            }
            // The patient JSON is read only for HCP users. Other users leave mPatient null and
            // load their own assessments.
            if (AppSettings.UserType == "HCP" && Intent.Extras != null && Intent.HasExtra("PatientDetails"))
            {
                mPatient = JsonConvert.DeserializeObject<Patient>(Intent.GetStringExtra("PatientDetails"));
            }
            // The order is required. InitActivity sets ViewModel.PatientID, LoadHistoryFromDB
            // needs mPatient, and PopulateChart needs the sorted list.
            InitActivity();
            HandleEvents();
            LoadHistoryFromDB();
            PopulateChart();
        }
        private void InitActivity()
        {
            mChart = FindViewById<Chart>(Resource.Id.myChart);
            rlPatientDetails = FindViewById<RelativeLayout>(Resource.Id.rlPatientDetails);
            rlEmail = FindViewById<RelativeLayout>(Resource.Id.rlEmailPDF);
            rlPrint = FindViewById<RelativeLayout>(Resource.Id.rlPrint);
            tvPatientName = FindViewById<TextView>(Resource.Id.tvPatientName);
            tvDOBValue = FindViewById<TextView>(Resource.Id.tvDOB);
            tvDOB = FindViewById<TextView>(Resource.Id.tvDOBHeader);
            imgOldDate = FindViewById<View>(Resource.Id.imgGrayRound);
            tvOldDate = FindViewById<TextView>(Resource.Id.tv_recent_date);
            // The gray marker and the third date label appear only when an old assessment ID was
            // supplied.
            if (OldID == null)
            {
                imgOldDate.Visibility = ViewStates.Gone;
                tvOldDate.Visibility = ViewStates.Gone;
            }
            else
            {
                imgOldDate.Visibility = ViewStates.Visible;
                tvOldDate.Visibility = ViewStates.Visible;
            }
            if (AppSettings.UserType == "HCP")
            {
                // The name falls back from "First Last" to whichever single name is non-empty, and
                // then to PatientId. The same fallback chain is repeated below with the age
                // appended once the DOB parses.
                rlPatientDetails.Visibility = (ViewStates.Visible);
                if(mPatient!=null)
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
                    // Passes the patient ID to the view model before any DB or profile calls run.
                    ViewModel.PatientID = mPatient.PatientId;
                    if (mPatient.DOB != null)
                    {
                        try
                        {
                            // ParseExact accepts only dd/MM/yyyy. Any other shape throws
                            // FormatException, which the catch turns into a hidden DOB header
                            // while the name keeps its age-less text.
                            DateTime dateValue = DateTime.ParseExact(mPatient.DOB, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            if (dateValue > DateTime.MinValue)
                            {
                                tvPatientName.Visibility = ViewStates.Visible;
                                if (mPatient.FirstName != null && mPatient.LastName != null && !mPatient.LastName.Equals("") && !mPatient.FirstName.Equals(""))
                                {
                                    // The current age is appended in brackets. A first name "Ann",
                                    // a last name "Lee" and an age of 40 give "Ann Lee(40)".
                                    tvPatientName.Text = mPatient.FirstName+" "+mPatient.LastName+"("+HelperMethods.GetCurrentAge(dateValue)+")"; 
                                }
                                else if (mPatient.FirstName != null && !mPatient.FirstName.Equals(""))
                                {
                                    tvPatientName.Text = mPatient.FirstName + "(" + HelperMethods.GetCurrentAge(dateValue)+")";
                                }
                                else if (mPatient.LastName != null && !mPatient.LastName.Equals(""))
                                {
                                    tvPatientName.Text = mPatient.LastName + "(" + HelperMethods.GetCurrentAge(dateValue)+")";
                                }
                                else
                                {
                                    tvPatientName.Text = mPatient.PatientId + "(" + HelperMethods.GetCurrentAge(dateValue)+")";
                                }
                            }
                            string suffix;
                            // Picks the English ordinal suffix from the day. 1, 21 and 31 get
                            // "st", 2 and 22 get "nd", 3 and 23 get "rd", and every other day,
                            // including 11, 12 and 13, gets "th". Day 22 therefore renders as
                            // "22nd".
                            int n = dateValue.Day;
                            switch (n)
                            {
                                case 1:
                                case 21:
                                case 31:
                                    suffix = "st"; break;
                                case 2:
                                case 22:
                                    suffix = "nd"; break;
                                case 3:
                                case 23:
                                    suffix = "rd"; break;
                                default:
                                    suffix = "th"; break;
                            }
                            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(this);
                            // The suffixed form is used only when the stored "language" preference
                            // is exactly "en". A missing preference yields "" and falls to the
                            // plain "dd MMM yyyy" form.
                            string preferredLang = preferences.GetString("language", "");
                            if (preferredLang.Equals("en"))
                            {
                                // The suffix is wrapped in single quotes so the date formatter
                                // emits it literally rather than reading its letters as format
                                // specifiers.
                                string value = HelperMethods.DisplayFormmatedDate(" dd'" + suffix + "' MMM yyyy", dateValue);
                                
                                // Any dots in the formatted text are removed before display.
                                if (value.Contains("."))
                                {
                                    value = value.Replace(".", "");
                                }
                                tvDOBValue.Text = value;
                            }
                            else
                            {
                                tvDOBValue.Text = HelperMethods.DisplayFormmatedDate("dd MMM yyyy", dateValue);
                            }
                            tvDOB.Visibility = ViewStates.Visible;
                        }
                        catch (Exception)
                        {
                            tvDOBValue.Text = "";
                            tvDOB.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        // With no DOB the method returns here. The name keeps the version without
                        // age set above.
                        tvDOBValue.Text = "";
                        tvDOB.Visibility = ViewStates.Gone;
                        return;
                    }
                }
            }
            else
            {
                // Non-HCP users view their own data, so the patient header is hidden entirely.
                rlPatientDetails.Visibility = (ViewStates.Gone);
            }

        }
        private void HandleEvents()
        {
            // All four clickable views route to OnClick on this activity, which dispatches on the
            // view ID.
            rlEmail.SetOnClickListener(this);
            rlPrint.SetOnClickListener(this);
            this.FindViewById(Resource.Id.imgClose).SetOnClickListener(this);
            this.FindViewById(Resource.Id.imgClosePopUP).SetOnClickListener(this);
        }

      
        private void LoadHistoryFromDB()
        {
            // HCP users load assessments for the passed patient's ID, and other users pass null.
            // An HCP with no patient leaves the list null, and PopulateChart then draws nothing.
            if(AppSettings.UserType=="HCP")
            {
                if (mPatient != null)
                {
                    mListAssessments = ViewModel.GetAllAssessmentsFromDB(mPatient.PatientId);
                }
            }
            else
            {
                mListAssessments = ViewModel.GetAllAssessmentsFromDB(null);
            }
            if (mListAssessments != null)
            {
                // Sorts newest first by local assessment time. The later lookups match by APIID,
                // so this order does not affect which assessments are compared.
                mListAssessments = mListAssessments.OrderByDescending(cc => cc.Assessment_Date.LocalDateTime).ToList();
            }
        }
        private void PopulateChart()
        {
            if (mListAssessments != null && mListAssessments.Count() > 0)
            {
                IAssessment oldAssessment = null;
                // SingleOrDefault returns null when no assessment has the ID and throws
                // InvalidOperationException when more than one does. A null PastID or RecentID
                // matches assessments whose APIID is null.
                IAssessment mPast = mListAssessments.SingleOrDefault(x => x.APIID == PastID);
                IAssessment mRecent = mListAssessments.SingleOrDefault(x => x.APIID == RecentID);
                if (OldID != null)
                {
                    oldAssessment = mListAssessments.SingleOrDefault(x => x.APIID == OldID);
                }
                string mFormat;
                // GB, AU and NZ use day-first dates and every other country uses month-first. Day
                // 5 of month 3 becomes "05-03-yyyy" in the first case and "03-05-yyyy" in the
                // second.
                if (AppSettings.CountryCode.Equals("GB")|| AppSettings.CountryCode.Equals("AU")|| AppSettings.CountryCode.Equals("NZ"))
                {
                    mFormat = "dd-MM-yyyy";
                }
                else {
                    mFormat = "MM-dd-yyyy";
                }
                // These formatted dates are stored on the view model for the email body in
                // CreatePDFandMail. Each is set only when its assessment was found.
                if (mRecent != null)
                {
                    ViewModel.RecentDate = HelperMethods.DisplayFormmatedDate(mFormat, mRecent.Assessment_Date.DateTime.ToLocalTime());
                }
                if (mPast != null)
                {
                    ViewModel.PastDate = HelperMethods.DisplayFormmatedDate(mFormat, mPast.Assessment_Date.DateTime.ToLocalTime());
                }
                if (oldAssessment != null)
                {
                    ViewModel.OldDate = HelperMethods.DisplayFormmatedDate(mFormat, oldAssessment.Assessment_Date.DateTime.ToLocalTime());
                }
                // The chart is populated only when both the recent and past assessments exist.
                // Otherwise it keeps its initial state.
                if (mPast != null && mRecent != null)
                {
                    if (oldAssessment != null)
                    {
                        mChart.SetDates(HelperMethods.DisplayFormmatedDate(mFormat, mRecent.Assessment_Date.DateTime.ToLocalTime()), HelperMethods.DisplayFormmatedDate(mFormat, mPast.Assessment_Date.DateTime.ToLocalTime()), ViewModel.OldDate);
                    }
                    else
                    {
                        // Without an old assessment, the past date is passed again for the third
                        // date slot.
                        mChart.SetDates(HelperMethods.DisplayFormmatedDate(mFormat, mRecent.Assessment_Date.DateTime.ToLocalTime()), HelperMethods.DisplayFormmatedDate(mFormat, mPast.Assessment_Date.DateTime.ToLocalTime()), HelperMethods.DisplayFormmatedDate(mFormat, mPast.Assessment_Date.DateTime.ToLocalTime()));
                    }
                    mChart.SetPathColor1(HelperMethods.GetColorFromResourceId(Resource.Color.colorChartrecent, this));
                    mChart.SetPathColor2(HelperMethods.GetColorFromResourceId(Resource.Color.colorChartPast, this));
                    Dictionary<int, ChartModel> mDictionaryChartValues = new Dictionary<int, ChartModel>();
                    // In each model, HighScore takes the past assessment's value and LowScore the
                    // recent one's. Without an old assessment, ThirdScore is -1 and ThirdScoreDate
                    // is DateTime.MinValue.
                    ChartModel mModel = new ChartModel { FillColor = Resource.Color.colorEducation, SectionValue = this.Resources.GetString(Resource.String.Education), HighScore = mPast.Edu_work, LowScore = mRecent.Edu_work, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.Edu_work : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    // Each section is keyed by a multiple of AppConstants.KeyDegreeSeparate, from
                    // 0 up to nine times it, giving ten entries in a fixed order.
                    mDictionaryChartValues.Add(0, mModel);
                    mModel = new ChartModel { FillColor = Resource.Color.colorSleep, SectionValue = this.Resources.GetString(Resource.String.Sleep), HighScore = mPast.Sleep, LowScore = mRecent.Sleep, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.Sleep : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate, mModel);
                    mModel = new ChartModel { FillColor = Resource.Color.colorEnergy, SectionValue = this.Resources.GetString(Resource.String.Energy), HighScore = mPast.Energy, LowScore = mRecent.Energy, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.Energy : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate * 2, mModel);
                    mModel = new ChartModel { FillColor = Resource.Color.colorWell_being, SectionValue = this.Resources.GetString(Resource.String.Wellbeing), HighScore = mPast.Emotions, LowScore = mRecent.Emotions, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.Emotions : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate * 3, mModel);
                    mModel = new ChartModel { FillColor = Resource.Color.colorBodyImage, SectionValue = this.Resources.GetString(Resource.String.Bodyimage), HighScore = mPast.BodyImage, LowScore = mRecent.BodyImage, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.BodyImage : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate * 4, mModel);
                    mModel = new ChartModel { FillColor =Resource.Color.colorSexual_Function, SectionValue = this.Resources.GetString(Resource.String.Sexual_function), HighScore = mPast.Sexual_Func, LowScore = mRecent.Sexual_Func, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.Sexual_Func : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate * 5, mModel);
                    mModel = new ChartModel { FillColor = Resource.Color.colorJointPain, SectionValue = this.Resources.GetString(Resource.String.Joint_pain), HighScore = mPast.JointPain, LowScore = mRecent.JointPain, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.JointPain : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate * 6, mModel);
                    mModel = new ChartModel { FillColor =Resource.Color.colorAbdominal_pain, SectionValue = this.Resources.GetString(Resource.String.Abdominal_pain), HighScore = mPast.Abdominal_pain, LowScore = mRecent.Abdominal_pain, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.Abdominal_pain : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate * 7, mModel);
                    mModel = new ChartModel { FillColor =Resource.Color.colorRegulatory_Defeacation, SectionValue = this.Resources.GetString(Resource.String.Defaecation), HighScore = mPast.Regulating_Def, LowScore = mRecent.Regulating_Def, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.Regulating_Def : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate * 8, mModel);
                    mModel = new ChartModel { FillColor =Resource.Color.colorInter_interation, SectionValue = this.Resources.GetString(Resource.String.Social_Function), HighScore = mPast.Inter_Interation, LowScore = mRecent.Inter_Interation, HighScoreDate = mPast.Assessment_Date.LocalDateTime, LowScoreDate = mRecent.Assessment_Date.LocalDateTime, ThirdScore = (oldAssessment != null) ? oldAssessment.Inter_Interation : -1, ThirdScoreDate = (oldAssessment != null) ? oldAssessment.Assessment_Date.LocalDateTime : DateTime.MinValue };
                    mDictionaryChartValues.Add(AppConstants.KeyDegreeSeparate * 9, mModel);
                    
                    mChart.SetChartValues(mDictionaryChartValues);
                    mChart.SetChartListener(this);
                    // Turns off single-path mode so both the recent and past paths are drawn. The
                    // third path is enabled only when an old assessment was found.
                    mChart.SetSiglePath(false);
                    if(oldAssessment!=null)
                    {
                        mChart.SetThirdPath(true);
                    }
                }
            }
        }

        public void OnClickSection(ChartModel mModel)
        {
            // The chart calls this through IChartListener with the tapped section's model.
            ShowAlertView(mModel);
        }

        /// <summary>
        /// Shows the alert view.
        /// </summary>
        private void ShowAlertView(ChartModel mModel)
        {
            // Ignores the tap while a dialog is already showing. The flag is set before the dialog
            // is built.
            if (!isShown)
            {
                isShown = true;
                Dialog mDialog = new Dialog(this);
                mDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                mDialog.SetContentView(Resource.Layout.chart_alert_dialog_small);

                TextView tvSectionTitle = mDialog.FindViewById<TextView>(Resource.Id.sectionTitle);
                TextView tvLowScore = mDialog.FindViewById<TextView>(Resource.Id.tvLowValue);
                TextView tvRecentValue = mDialog.FindViewById<TextView>(Resource.Id.tvRecentValue);
                TextView mLowScoreDate = mDialog.FindViewById<TextView>(Resource.Id.low_score_date);
                TextView mRecentScoreDate = mDialog.FindViewById<TextView>(Resource.Id.tv_recent_date);
                TextView tvMiddle = mDialog.FindViewById<TextView>(Resource.Id.tvMiddleValue);
                TextView textLine = mDialog.FindViewById <TextView>(Resource.Id.tvMiddle);
                RelativeLayout rlthreeScore = mDialog.FindViewById<RelativeLayout>(Resource.Id.rlThreeScore);
                TextView tvthreeScore = mDialog.FindViewById<TextView>(Resource.Id.tvMiddleValue1);
                TextView tv_middle_date = mDialog.FindViewById<TextView>(Resource.Id.middle_score_date);
                // The third-score row depends on OldID being present. Its value comes from
                // ThirdScore, which PopulateChart set to -1 when no old assessment matched.
                if (OldID!=null)
                {
                    tvthreeScore.Text = mModel.ThirdScore.ToString()??"";
                    // The dialog uses long month names. The default is "MMMM dd, yyyy", GB uses
                    // "dd MMMM,yyyy", and AU and NZ use "dd MMMM, yyyy".
                    string mDateFormat = "MMMM dd, yyyy";
                    if (AppSettings.CountryCode.Equals("GB"))
                    {
                        mDateFormat = "dd MMMM,yyyy";
                    }
                    else if(AppSettings.CountryCode.Equals("AU")|| AppSettings.CountryCode.Equals("NZ"))
                    {
                        mDateFormat = "dd MMMM, yyyy";
                    }
                    tv_middle_date.Text = HelperMethods.DisplayFormmatedDate(mDateFormat, mModel.ThirdScoreDate);
                    rlthreeScore.Visibility = ViewStates.Visible;
                }
                else
                {
                    rlthreeScore.Visibility = ViewStates.Gone;
                }

                // The middle value and its separator line are always hidden in this dialog.
                tvMiddle.Visibility = ViewStates.Gone;
                textLine.Visibility = ViewStates.Gone;
                 
                tvSectionTitle.Text = mModel.SectionValue;
                tvSectionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(mModel.FillColor,this));
                // The left value shows HighScore (the past assessment) in the past chart color.
                // The right value shows LowScore (the recent assessment) in the recent color,
                // matching the path colors set in PopulateChart.
                tvLowScore.Text = mModel.HighScore.ToString() ?? "";
                tvRecentValue.Text = mModel.LowScore.ToString() ?? "";
                tvLowScore.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.colorChartPast, this));
                tvRecentValue.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.colorChartrecent, this));
                string mDateFormat1 = "MMMM dd, yyyy";
                if (AppSettings.CountryCode.Equals("GB"))
                {
                    mDateFormat1 = "dd MMMM,yyyy";
                }
                else if(AppSettings.CountryCode.Equals("AU")|| AppSettings.CountryCode.Equals("NZ"))
                {
                    mDateFormat1 = "dd MMMM, yyyy";
                }
                mRecentScoreDate.Text = HelperMethods.DisplayFormmatedDate(mDateFormat1, mModel.LowScoreDate);
                mLowScoreDate.Text = HelperMethods.DisplayFormmatedDate(mDateFormat1, mModel.HighScoreDate);
                
                // A transparent window background lets the layout's own shape show instead of the
                // default dialog frame.
                mDialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
                mDialog.Window.Attributes.WindowAnimations = Resource.Style.AnimationForDialog;
                mDialog.Show();
                mDialog.SetCancelable(true);
                // Clears isShown when the dialog closes for any reason, so the next section tap
                // can open a new one.
                mDialog.DismissEvent += AlertDialog_DismissEvent;
            }

        }
        protected override void OnResume()
        {
            base.OnResume();
            // Keeps the soft keyboard hidden whenever the activity comes back to the foreground.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
        }
        private void AlertDialog_DismissEvent(object sender, EventArgs e)
        {
            isShown = false;
        }
        private void CreatePDFandPrint()
        {
            if (mChart != null)
            {
                // Loads the profile so that ViewModel.PatientName and ViewModel.GraphPatientID are
                // read after it runs. The chart receives them before printing.
                ViewModel.LoadPatientProfile();
                mChart.SetUserInfo(ViewModel.PatientName, ViewModel.GraphPatientID);
                // Uses the stored base context when it is an Activity, and otherwise uses this
                // activity, for both the print service and the adapter.
                if (mContext is Activity)
                {
                    PrintManager printManager = (PrintManager)mContext.GetSystemService(Context.PrintService);
                    string jobName = "Printing Result";
                    GenericPrintAdapter mGenericPrintAdapter = new GenericPrintAdapter(mContext, mChart);
                    // Passing null print attributes lets the system print dialog choose them. The
                    // adapter renders mChart.
                    printManager.Print(jobName, mGenericPrintAdapter, null);
                }
                else
                {
                    PrintManager printManager = (PrintManager)this.GetSystemService(Context.PrintService);
                    string jobName = "Printing Result";
                    GenericPrintAdapter mGenericPrintAdapter = new GenericPrintAdapter(this, mChart);
                    printManager.Print(jobName, mGenericPrintAdapter, null);
                }
                
            }
        }
        private void CreatePDFandMail()
        {
            if (mChart != null)
            {
                ViewModel.LoadPatientProfile();
                mChart.SetUserInfo(ViewModel.PatientName, ViewModel.GraphPatientID);
                PdfDocument document = new PdfDocument();
                // Builds a single page 3508 wide and 2480 high, page number 1, which is landscape.
                // The chart draws itself onto that page's canvas.
                PdfDocument.PageInfo pageInfo = new PdfDocument.PageInfo.Builder(3508, 2480, 1).Create();
                PdfDocument.Page page = document.StartPage(pageInfo);

                mChart.DrawPDF(page,this);

                // The page must be finished before the document is written; an unfinished page
                // cannot be written to the stream.
                document.FinishPage(page);

                // The PDF always uses the same name in the "Assessment" folder, so each export
                // replaces the previous file.
                string filePath = System.IO.Path.Combine(FileUtils.CurrentFolder("Assessment", this.ApplicationContext), "Assessment.pdf");
                Java.IO.File file = new Java.IO.File(filePath);
                if (file.Exists())
                {
                    file.Delete();
                }
                FileStream fs = new FileStream(filePath, FileMode.Create);

                try
                {
                    document.WriteTo(fs);
                }
                catch (System.IO.IOException)
                {

                }

                // The stream and the document are both closed before the file is shared, so the
                // attachment is complete.
                fs.Close();
                document.Close();
                Intent intent = new Intent(Android.Content.Intent.ActionSend);
                // FileProvider returns a content URI for the file, so the receiving mail app can
                // read it without direct file path access.
                Android.Net.Uri uri = FileProvider.GetUriForFile(this, "com.synelix.ibddiskapp.provider", file);
                file.SetReadable(true, true);
                string Subject = string.Format(this.Resources.GetString(Resource.String.graph_title),ViewModel.FirstName);
                intent.PutExtra(Android.Content.Intent.ExtraSubject, Subject);
                string body = "";
                // The two-date body gets the first name, then the past date, then the recent date.
                // The three-date body gets the first name, then the recent, past and old dates.
                // The dates are those PopulateChart stored on the view model.
                if (OldID == null)
                {
                    body = string.Format(this.Resources.GetString(Resource.String.graph_body), ViewModel.FirstName,ViewModel.PastDate,ViewModel.RecentDate);
                }
                else
                {
                    body = string.Format(this.Resources.GetString(Resource.String.graph_body_1), ViewModel.FirstName, ViewModel.RecentDate, ViewModel.PastDate,ViewModel.OldDate);

                }
                intent.PutExtra(Android.Content.Intent.ExtraText, body);
                intent.PutExtra(Android.Content.Intent.ExtraStream, uri);
                // The "message/rfc822" type narrows the chooser to apps that handle email
                // messages.
                intent.SetType("message/rfc822");
                this.StartActivity(Android.Content.Intent.CreateChooser(intent, "Send Mail..."));
            }
        }
        /// <summary>
        /// This is async void because it is a click callback that awaits the permission check.
        /// </summary>
        public async void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.imgClose:
                    Finish();
                    break;
                case Resource.Id.imgClosePopUP:
                    Finish();
                    break;
                case Resource.Id.rlEmailPDF:
                    // On API 23 and later, permissions are granted at runtime, so the PDF is
                    // created only after CheckPermissions returns true. Older versions go straight
                    // through.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
                    {
                        if (await FileUtils.CheckPermissions())
                            CreatePDFandMail();
                    }
                    else
                        CreatePDFandMail();

                    break;
                case Resource.Id.rlPrint:
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
                    {
                        if (await FileUtils.CheckPermissions())
                            CreatePDFandPrint();
                    }
                    else
                        CreatePDFandPrint();
                    break;
            }
        }

        /// <summary>
        /// Runs before OnCreate. It keeps the raw context for printing and gives the base class a
        /// context wrapped by LocaleHelper, so resources load in the chosen locale.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {
            mContext = @base;
            base.AttachBaseContext(LocaleHelper.wrap(@base));
          }
    }
}        
