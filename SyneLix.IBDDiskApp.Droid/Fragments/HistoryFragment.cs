/*
 * Shows a patient's saved assessments as a list, and a chart that compares the earliest and latest
 * assessment inside a chosen date range. LoadHistoryFromDB fills mListAssessments newest first
 * from the view model. FilterAssessments cuts that list down to FromDate..ToDate, oldest first,
 * into mFilteredList and redraws the chart from it. LoadHistoryList binds the full, unfiltered
 * list to the recycler, so the positions the adapter reports back through DeleteItem and
 * VisibleCompareButton index mListAssessments. The isShown flag is shared by the two date pickers
 * and the chart section dialog, so only one of them can be open at a time. OnResume calls SetDates
 * before filtering because the filter compares against FromDate and ToDate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Core;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Data.Realm.DTOs;
using SyneLix.IBDDiskApp.Droid.Activities;
using SyneLix.IBDDiskApp.Droid.Adapters;
using SyneLix.IBDDiskApp.Droid.CustomFonts;
using SyneLix.IBDDiskApp.Droid.CustomViews;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    /// <summary>
    /// Hosts the history and trend tabs, and receives callbacks from its own views, the chart, the
    /// list adapter and the delete confirmation dialog. Preserve keeps all members from being
    /// stripped by the Xamarin linker.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class HistoryFragment : MvxFragment<HistoryViewModel>, View.IOnClickListener, IChartListener, IRecyclerCallBack,CustomAlertDialog.ICustomAlertDialog
    {
        /// <summary>
        /// Root of the inflated layout. InitActivity and PopulateChart look up child views from it,
        /// so it must be assigned before either runs.
        /// </summary>
        private View view;
        private Chart mChart;

        private TextView tvHistory;
        private TextView tvTrend;
        private RelativeLayout rlHistoryView;
        private RelativeLayout rlTrendView;
        private RecyclerView recyclerHistory;
        private HistoryItemAdapter mHistoryItemAdapter;
        /// <summary>
        /// True while a date picker or section dialog is open. It is cleared by the dismiss
        /// handlers and by the date setters, and checked before any of these dialogs opens.
        /// </summary>
        private bool isShown;
        private RelativeLayout rlPatientDetails;
        private RelativeLayout rlStartAssessment;
        RelativeLayout FromLayout, ToLayout;
        RobotoTextView tvFromdate;
        RobotoTextView tvTodate;
        TextView tvPatientName, tvPatientDOB;
        /// <summary>
        /// Both are null until the first SetDates. After that, ToDate normally holds the last tick
        /// of its day, so assessments taken later on the end day still pass the filter.
        /// </summary>
        DateTime? FromDate, ToDate;
        /// <summary>
        /// A value of -1 means no selection. VisibleCompareButton sets these and CompareGraph
        /// reorders them.
        /// </summary>
        private int FirstPosition = -1;
        private int SecondPosition = -1;
        private int ThirdPosition = -1;
        /// <summary>
        /// All assessments for the current user or patient, newest first. Positions from the
        /// adapter and the delete position index this list.
        /// </summary>
        public List<IAssessment> mListAssessments;
        /// <summary>
        /// The assessments inside the date range, oldest first, or null when there are none to
        /// filter.
        /// </summary>
        public List<IAssessment> mFilteredList;
        RelativeLayout rlHint;
        IPatient mPatient;
        private ImageView btnCompare;
        /// <summary>
        /// Index in mListAssessments of the item waiting for delete confirmation. OnContinueSave
        /// reads it.
        /// </summary>
        int Position;

        /// <summary>
        /// The patient must be read before InitActivity, because InitActivity fills the patient
        /// header and its ChangeViews(0) call loads assessments by patient id.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.lay_history, null);

            if (AppSettings.UserType == AppConstants.TypeUserHCP && Arguments != null)
            {
                // Only HCP users receive a patient. The JSON is read as the concrete Patient type
                // and kept through the IPatient interface.
                mPatient = JsonConvert.DeserializeObject<Patient>(Arguments.GetString(AppConstants.KeyPatientDetails));
            }
            // The view model is built directly through the MvvmCross IoC container and assigned
            // before any database load runs.
            ViewModel = Mvx.IocConstruct<HistoryViewModel>();
            InitActivity();
            HandleEvents();
            return view;
        }

        /// <summary>
        /// The dates are set first, then the list is loaded, then it is filtered and bound. The
        /// first ChangeViews(0) in InitActivity runs with null dates, and lifted nullable
        /// comparisons against null are false, so its filter matches nothing until this pass.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            SetDates();
            LoadHistoryFromDB();
            FilterAssessments();
            LoadHistoryList();
            // The list was just rebuilt with a new adapter, so the compare button stays hidden
            // until the adapter reports a selection again.
            btnCompare.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Both bounds are inclusive and compare calendar dates in local time. For example, with
        /// ToDate at 14 Mar 23:59:59.9999999, an assessment at 14 Mar 18:00 has date 14 Mar 00:00
        /// and is kept.
        /// </summary>
        private void FilterAssessments()
        {
            if (mListAssessments != null && mListAssessments.Count > 0)
            {
                // Sorted ascending, so index 0 is the oldest assessment in range and the last
                // index is the newest, as PopulateChart expects.
                mFilteredList =
                    mListAssessments.Where(gp => FromDate <= gp.Assessment_Date.LocalDateTime.Date && gp.Assessment_Date.LocalDateTime.Date <= ToDate)
                        .OrderBy(cc => cc.Assessment_Date.LocalDateTime).ToList();
            }
            else
            {
                mFilteredList = null;
            }

            if (mFilteredList != null && mFilteredList.Count > 0)
            {
                // PopulateChart reads the first and last entries, so it runs only when at least
                // one assessment is in range.
                PopulateChart();
                mChart.Visibility = ViewStates.Visible;
                rlHint.Visibility = ViewStates.Visible;
            }
            else
            {
                // Invisible rather than Gone, so the chart area keeps its layout space.
                mChart.Visibility = ViewStates.Invisible;
                rlHint.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Falls back to the helper's start date and the last day of the week when a bound is
        /// unset, and caps ToDate at the last day of the week. A null ToDate fails the comparison
        /// and takes the else branch.
        /// </summary>
        private void SetDates()
        {
            var mFromDate = FromDate ?? HelperMethods.GetStartDate();
            var mToDate = ToDate ?? HelperMethods.GetLastDayOfWeek();
            if (ToDate <= HelperMethods.GetLastDayOfWeek())
            {
                // Truncating to the date first keeps repeated calls stable. For example, 10 Mar
                // 23:59:59.9999999 becomes 10 Mar 00:00 and is stored below as 10 Mar
                // 23:59:59.9999999 again, not pushed to the next day.
                mToDate = ((DateTime)ToDate).Date;
            }
            else
            {
                mToDate = HelperMethods.GetLastDayOfWeek();
            }
            FromDate = mFromDate;
            // Stores the end of the chosen day: add one day, then step back one tick.
            ToDate = mToDate.AddDays(1).AddTicks(-1);

            // Month first by default, day first for GB, AU and NZ; GB has no space before the
            // year. SetSelectedFromDate, SetSelectedToDate and ShowAlertView repeat this choice,
            // so a format change must be made in each.
            string dateformat = "MMMM dd, yyyy";
            if (AppSettings.CountryCode.Equals(AppConstants.CountryCodeGB))
            {
                dateformat = "dd MMMM,yyyy";
            }
            else if (AppSettings.CountryCode.Equals(AppConstants.CountryCodeAU) ||
                     AppSettings.CountryCode.Equals(AppConstants.CountryCodeNZ))
            {
                dateformat = "dd MMMM, yyyy";
            }

            tvFromdate.Text = HelperMethods.DisplayFormmatedDate(dateformat, mFromDate);
            // Shows the midnight value, not the end-of-day value stored in ToDate.
            tvTodate.Text = HelperMethods.DisplayFormmatedDate(dateformat, mToDate);
        }

        /// <summary>
        /// All FindViewById lookups must come before ChangeViews(0), because that call styles the
        /// tabs and loads and binds data. For HCP users it then fills the patient header.
        /// </summary>
        private void InitActivity()
        {
            mChart = view.FindViewById<Chart>(Resource.Id.mChart);
            tvHistory = view.FindViewById<TextView>(Resource.Id.tvHistory);
            tvTrend = view.FindViewById<TextView>(Resource.Id.tvTrend);
            rlHistoryView = view.FindViewById<RelativeLayout>(Resource.Id.rlHistoryView);
            rlTrendView = view.FindViewById<RelativeLayout>(Resource.Id.rlTrendView);
            recyclerHistory = view.FindViewById<RecyclerView>(Resource.Id.recyclerHistory);
            rlPatientDetails = view.FindViewById<RelativeLayout>(Resource.Id.rlPatientDetails);
            rlStartAssessment = view.FindViewById<RelativeLayout>(Resource.Id.rlStartAssessment);
            FromLayout = view.FindViewById<RelativeLayout>(Resource.Id.FromLayout);
            ToLayout = view.FindViewById<RelativeLayout>(Resource.Id.ToLayout);
            tvFromdate = view.FindViewById<RobotoTextView>(Resource.Id.tvFromdate);
            tvTodate = view.FindViewById<RobotoTextView>(Resource.Id.tvTodate);
            rlHint = view.FindViewById<RelativeLayout>(Resource.Id.rlHint);
            tvPatientName = view.FindViewById<TextView>(Resource.Id.tvPatientName);
            tvPatientDOB = view.FindViewById<TextView>(Resource.Id.tvPatientDOB);
            btnCompare = view.FindViewById<ImageView>(Resource.Id.btnCompare);
            

            ChangeViews(0);
            if (AppSettings.UserType == AppConstants.TypeUserHCP)
            {
                rlPatientDetails.Visibility = ViewStates.Visible;

                if (mPatient != null)
                {
                    tvPatientName.Visibility = ViewStates.Visible;
                    // Shows both names when both are non-empty, otherwise whichever one is
                    // present, and hides the name view when neither is.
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
                        tvPatientName.Visibility = ViewStates.Gone;
                    }
                    // The view named tvPatientDOB gets the patient id. When DOB parses, the age is
                    // added below.
                    tvPatientDOB.Text = mPatient.PatientId;
                    if (mPatient.DOB != null)
                    {
                        try
                        {
                            // DOB must match dd/MM/yyyy exactly, for example "05/03/1990". Any
                            // other form throws, and the catch below logs it, leaving the name
                            // without an age.
                            var dob = DateTime.ParseExact(mPatient.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            if (dob > DateTime.MinValue)
                            {
                                // Same name rules as above, with the current age in parentheses
                                // after the name.
                                tvPatientName.Visibility = ViewStates.Visible;
                                if (mPatient.FirstName != null && mPatient.LastName != null && !mPatient.LastName.Equals("") && !mPatient.FirstName.Equals(""))
                                {
                                    tvPatientName.Text = mPatient.FirstName + " " + mPatient.LastName + "(" + Core.HelperMethods.GetCurrentAge(dob) + ")";

                                }
                                else if (mPatient.FirstName != null && !mPatient.FirstName.Equals(""))
                                {
                                    tvPatientName.Text = mPatient.FirstName + "(" + Core.HelperMethods.GetCurrentAge(dob) + ")";
                                }
                                else if (mPatient.LastName != null && !mPatient.LastName.Equals(""))
                                {
                                    tvPatientName.Text = mPatient.LastName + "(" + Core.HelperMethods.GetCurrentAge(dob) + ")";

                                }
                                else
                                {
                                    // With no name to show, the age is added to the patient id
                                    // instead.
                                    tvPatientName.Visibility = ViewStates.Gone;
                                    tvPatientDOB.Text = mPatient.PatientId + "(" + Core.HelperMethods.GetCurrentAge(dob) + ")";
                                }

                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                }
            }
            else
            {
                rlPatientDetails.Visibility = ViewStates.Gone;
            }
        }

        private void HandleEvents()
        {
            // Every clickable view routes to OnClick, which dispatches on the view id.
            tvHistory.SetOnClickListener(this);
            tvTrend.SetOnClickListener(this);
            rlStartAssessment.SetOnClickListener(this);
            ToLayout.SetOnClickListener(this);
            FromLayout.SetOnClickListener(this);
            btnCompare.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.tvHistory:
                    ChangeViews(0);
                    break;
                case Resource.Id.tvTrend:
                    ChangeViews(1);
                    break;
                case Resource.Id.rlStartAssessment:
                    // Opens the assessment screen with KeyHomeVisible set to false. For HCP users
                    // the current patient goes along as JSON.
                    var mIntent = new Intent(Activity, typeof(AssessmentActivity));
                    mIntent.PutExtra(AppConstants.KeyHomeVisible, false);
                    if (mPatient != null)
                    {
                        mIntent.PutExtra(AppConstants.KeyPatientDetails, JsonConvert.SerializeObject(mPatient));
                    }

                    Activity.StartActivity(mIntent);
                    break;
                case Resource.Id.FromLayout:
                    ShowFromDatePicker();
                    break;
                case Resource.Id.ToLayout:
                    ShowToDatePicker();
                    break;
                case Resource.Id.btnCompare:
                    CompareGraph();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Only opens when no other dialog is showing. Android's DatePicker months are zero-based,
        /// so one is subtracted going in and added coming out.
        /// </summary>
        private void ShowToDatePicker()
        {
            if (!isShown)
            {
                isShown = true;

                DatePickerDialog dateDialog = new DatePickerDialog(Activity, (ds, de) =>
                {
                    // The chosen date is applied through RunOnUiThread because SetSelectedToDate
                    // updates views.
                    Activity.RunOnUiThread(() => SetSelectedToDate(new DateTime(de.Year, (de.Month + 1), de.DayOfMonth)));
                }, ToDate.Value.Year, ToDate.Value.Month - 1, ToDate.Value.Day);

                // MaxDate is whole days from 1970-01-01 to now, in milliseconds, so the picker
                // cannot go past today's date.
                DateTime start = DateTime.Now;
                DateTime end = new DateTime(1970, 1, 1);
                TimeSpan diff = start - end;
                int days = diff.Days;
                dateDialog.DatePicker.MaxDate = (long)TimeSpan.FromDays(days).TotalMilliseconds;

                // MinDate is built the same way from FromDate, so the end date cannot fall before
                // the start date. For example, 1 Mar 1970 is 59 days, or 5,097,600,000 ms.
                DateTime start1 = FromDate.Value;
                DateTime end1 = new DateTime(1970, 1, 1);
                TimeSpan diff1 = start1 - end1;
                int days1 = diff1.Days;

                dateDialog.DatePicker.MinDate = (long)TimeSpan.FromDays(days1).TotalMilliseconds;
                // Clears isShown however the picker closes, including cancel.
                dateDialog.DismissEvent += DateDialog_DismissEvent;
                // For one stored language and country combination, the OK and Cancel buttons get
                // the app's own strings. The dialog itself is passed as their click listener, so
                // the usual date callback still fires.
                ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Activity);
                string language = preferences.GetString("language", string.Empty);
                string languageCode = language + AppConstants.Hyphen + AppSettings.CountryCode;
                if (languageCode.Equals(AppConstants.KeyLanguageCodeFRMA))
                {
                    dateDialog.SetButton(((int)DialogButtonType.Positive), Resources.GetString(Resource.String.dialog_ok), dateDialog);
                    dateDialog.SetButton(((int)DialogButtonType.Negative), Resources.GetString(Resource.String.dialog_cancel), dateDialog);
                }
                dateDialog.Show();
            }
        }

        /// <summary>
        /// Same guard and month handling as the end-date picker. The start date is capped at
        /// ToDate's day and has no lower limit.
        /// </summary>
        private void ShowFromDatePicker()
        {
            if (!isShown)
            {
                isShown = true;

                DatePickerDialog dateDialog = new DatePickerDialog(Activity, (ds, de) =>
                {
                    Activity.RunOnUiThread(() => SetSelectedFromDate(new DateTime(de.Year, (de.Month + 1), de.DayOfMonth)));
                }, FromDate.Value.Year, FromDate.Value.Month - 1, FromDate.Value.Day);

                DateTime start = ToDate.Value;
                DateTime end = new DateTime(1970, 1, 1);
                TimeSpan diff = start - end;
                int days = diff.Days;
                dateDialog.DatePicker.MaxDate = (long)TimeSpan.FromDays(days).TotalMilliseconds;

                dateDialog.DismissEvent += DateDialog_DismissEvent;
                ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Activity);
                string language = preferences.GetString("language", string.Empty);
                string languageCode = language + AppConstants.Hyphen + AppSettings.CountryCode;
                if (languageCode.Equals(AppConstants.KeyLanguageCodeFRMA))
                {
                    dateDialog.SetButton(((int)DialogButtonType.Positive), Resources.GetString(Resource.String.dialog_ok), dateDialog);
                    dateDialog.SetButton(((int)DialogButtonType.Negative), Resources.GetString(Resource.String.dialog_cancel), dateDialog);
                }
                dateDialog.Show();
            }
        }

        /// <summary>
        /// Shared dismiss handler for both date pickers.
        /// </summary>
        void DateDialog_DismissEvent(object sender, EventArgs e)
        {
            isShown = false;
        }

        /// <summary>
        /// Stores midnight of the chosen day and refilters the already loaded list without reading
        /// the database again.
        /// </summary>
        private void SetSelectedFromDate(DateTime newDateTime)
        {
            FromDate = newDateTime;

            string dateformat = "MMMM dd, yyyy";
            if (AppSettings.CountryCode.Equals(AppConstants.CountryCodeGB))
            {
                dateformat = "dd MMMM,yyyy";
            }
            else if (AppSettings.CountryCode.Equals(AppConstants.CountryCodeAU) ||
                     AppSettings.CountryCode.Equals(AppConstants.CountryCodeNZ))
            {
                dateformat = "dd MMMM, yyyy";
            }

            tvFromdate.Text = HelperMethods.DisplayFormmatedDate(dateformat, (DateTime)FromDate);
            // Cleared here as well as on dismiss, so another dialog can open once the date is set.
            isShown = false;
            FilterAssessments();
        }

        /// <summary>
        /// Stores midnight of the chosen day, not its end. An assessment on that day still passes
        /// the filter, because the filter compares dates at midnight. The next SetDates widens this
        /// to the end of the day.
        /// </summary>
        private void SetSelectedToDate(DateTime newDateTime)
        {
            ToDate = newDateTime;

            string dateformat = "MMMM dd, yyyy";
            if (AppSettings.CountryCode.Equals(AppConstants.CountryCodeGB))
            {
                dateformat = "dd MMMM,yyyy";
            }
            else if (AppSettings.CountryCode.Equals(AppConstants.CountryCodeAU) ||
                     AppSettings.CountryCode.Equals(AppConstants.CountryCodeNZ))
            {
                dateformat = "dd MMMM, yyyy";
            }

            tvTodate.Text = HelperMethods.DisplayFormmatedDate(dateformat, (DateTime)ToDate);
            isShown = false;
            FilterAssessments();
        }

        /// <summary>
        /// 0 selects the history tab and 1 the trend tab; any other value does nothing. Both cases
        /// reload, refilter and rebind the data and differ only in styling and which panel is
        /// shown.
        /// </summary>
        private void ChangeViews(int Type)
        {
            switch (Type)
            {
                case 0:
                    tvHistory.SetBackgroundResource(Resource.Drawable.BtnUnderlineRight);
                    tvHistory.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.bellaza_highlight_blue_text_blue, Activity));
                    tvTrend.SetBackgroundResource(Resource.Drawable.BtnUnderlineLeft);
                    tvTrend.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.bellaza_blue_text, Activity));
                    rlHistoryView.Visibility = ViewStates.Visible;
                    rlTrendView.Visibility = ViewStates.Gone;
                    LoadHistoryFromDB();
                    FilterAssessments();
                    LoadHistoryList();
                    btnCompare.Visibility = ViewStates.Gone;
                    break;
                case 1:
                    tvTrend.SetBackgroundResource(Resource.Drawable.BtnUnderlineRight);
                    tvTrend.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.bellaza_highlight_blue_text_blue, Activity));
                    tvHistory.SetBackgroundResource(Resource.Drawable.BtnUnderlineLeft);
                    tvHistory.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.bellaza_blue_text, Activity));
                    rlHistoryView.Visibility = ViewStates.Gone;
                    rlTrendView.Visibility = ViewStates.Visible;
                    LoadHistoryFromDB();
                    FilterAssessments();
                    LoadHistoryList();
                    btnCompare.Visibility = ViewStates.Gone;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// For an HCP user with no patient, mListAssessments keeps its previous value, which is
        /// null on first load. A non-HCP user loads with a null patient id.
        /// </summary>
        private void LoadHistoryFromDB()
        {
            if (AppSettings.UserType == AppConstants.TypeUserHCP)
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
                // Newest first, matching the order the adapter displays and the positions it
                // reports.
                mListAssessments = mListAssessments.OrderByDescending(cc => cc.Assessment_Date.LocalDateTime).ToList();
            }
        }

        /// <summary>
        /// Builds a new adapter from the full list each time and passes this fragment as its
        /// callback, so DeleteItem and VisibleCompareButton land here.
        /// </summary>
        private void LoadHistoryList()
        {
            if (mListAssessments != null && mListAssessments.Count > 0)
            {
                mHistoryItemAdapter = new HistoryItemAdapter(Activity, mListAssessments,this, this.mPatient);
                recyclerHistory.SetLayoutManager(new LinearLayoutManager(Activity));
                recyclerHistory.SetAdapter(mHistoryItemAdapter);
                recyclerHistory.Visibility = ViewStates.Visible;
            }
            else
            {
                recyclerHistory.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Builds one ChartModel for each of the ten sections. HighScore and its date come from the
        /// oldest assessment in range, and LowScore and its date from the newest. With a single
        /// assessment in range, both come from the same record.
        /// </summary>
        private void PopulateChart()
        {
            // Looks the chart up again from the root view before styling it.
            mChart = view.FindViewById<Chart>(Resource.Id.mChart);
            mChart.SetPathColor1(HelperMethods.GetColorFromResourceId(Resource.Color.bellaza_chart_low, Activity));
            mChart.SetPathColor2(HelperMethods.GetColorFromResourceId(Resource.Color.bellaza_chart_high, Activity));
            Dictionary<int, ChartModel> InvolvementValues = new Dictionary<int, ChartModel>();

            var mModelStart = mFilteredList.Any() ? mFilteredList[0] : null;
            var mModelEnd = mFilteredList.Any() ? mFilteredList[mFilteredList.Count - 1] : null;

            ChartModel mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section1,
                SectionValue = Resources.GetString(Resource.String.educ_work),
                HighScore = mModelStart.Edu_work,
                LowScore = mModelEnd.Edu_work,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            // Section keys are 0, then KeyDegreeSeparate times 1 through 9, one per section in
            // this order.
            InvolvementValues.Add(0, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section2,
                SectionValue = Resources.GetString(Resource.String.sleep),
                HighScore = mModelStart.Sleep,
                LowScore = mModelEnd.Sleep,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section3,
                SectionValue = Resources.GetString(Resource.String.energy),
                HighScore = mModelStart.Energy,
                LowScore = mModelEnd.Energy,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate * 2, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section4,
                SectionValue = Resources.GetString(Resource.String.emotions),
                HighScore = mModelStart.Emotions,
                LowScore = mModelEnd.Emotions,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate * 3, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section5,
                SectionValue = Resources.GetString(Resource.String.body_image),
                HighScore = mModelStart.BodyImage,
                LowScore = mModelEnd.BodyImage,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate * 4, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section6,
                SectionValue = Resources.GetString(Resource.String.sexual_function),
                HighScore = mModelStart.Sexual_Func,
                LowScore = mModelEnd.Sexual_Func,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate * 5, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section7,
                SectionValue = Resources.GetString(Resource.String.joint_pains),
                HighScore = mModelStart.JointPain,
                LowScore = mModelEnd.JointPain,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate * 6, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section8,
                SectionValue = Resources.GetString(Resource.String.abdominal_pain),
                HighScore = mModelStart.Abdominal_pain,
                LowScore = mModelEnd.Abdominal_pain,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate * 7, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section9,
                SectionValue = Resources.GetString(Resource.String.regulating_defecation),
                HighScore = mModelStart.Regulating_Def,
                LowScore = mModelEnd.Regulating_Def,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate * 8, mModel);
            mModel = new ChartModel()
            {
                FillColor = Resource.Color.bellaza_section10,
                SectionValue = Resources.GetString(Resource.String.interaction_with_others),
                HighScore = mModelStart.Inter_Interation,
                LowScore = mModelEnd.Inter_Interation,
                HighScoreDate = mModelStart.Assessment_Date.LocalDateTime,
                LowScoreDate = mModelEnd.Assessment_Date.LocalDateTime
            };
            InvolvementValues.Add(AppConstants.KeyDegreeSeparate * 9, mModel);

            // Hands over the values and the click listener, turns single-path mode off, and
            // invalidates so the chart redraws.
            mChart.SetChartValues(InvolvementValues);
            mChart.SetChartListener(this);
            mChart.SetSiglePath(false);
            mChart.Invalidate();
        }

        /// <summary>
        /// Chart callback for a tapped section; opens the detail dialog for that section.
        /// </summary>
        public void OnClickSection(ChartModel mModel)
        {
            ShowAlertView(mModel);
        }

        /// <summary>
        /// Uses the same isShown guard as the date pickers. The dialog shows the section name in
        /// its fill color, and both scores with their dates, colored like the chart's high and low
        /// paths.
        /// </summary>
        private void ShowAlertView(ChartModel mModel)
        {
            if (!isShown)
            {
                isShown = true;
                Dialog dialog = new Dialog(Activity);
                dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                dialog.SetContentView(Resource.Layout.lay_chart_alert);

                TextView tvSectionName = dialog.FindViewById<TextView>(Resource.Id.tvSectionName);
                TextView tvHighNumber = dialog.FindViewById<TextView>(Resource.Id.tvHighNumber);
                TextView tvLowNumber = dialog.FindViewById<TextView>(Resource.Id.tvLowNumber);
                TextView tvHighDate = dialog.FindViewById<TextView>(Resource.Id.tvHighDate);
                TextView tvLowDate = dialog.FindViewById<TextView>(Resource.Id.tvLowDate);
                tvSectionName.Text = mModel.SectionValue;
                tvSectionName.SetTextColor(HelperMethods.GetColorFromResourceId(mModel.FillColor, Activity));
                tvHighNumber.Text = mModel.HighScore.ToString();
                tvLowNumber.Text = mModel.LowScore.ToString();
                tvHighNumber.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.bellaza_chart_high, Activity));
                tvLowNumber.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.bellaza_chart_low, Activity));
                RelativeLayout rlHighDate = dialog.FindViewById<RelativeLayout>(Resource.Id.rlHighDate);
                // The high-date row is hidden, so only the low date is visible even though both
                // texts are set.
                rlHighDate.Visibility = ViewStates.Gone;

                string dateformat = "MMMM dd, yyyy";
                if (AppSettings.CountryCode.Equals(AppConstants.CountryCodeGB))
                {
                    dateformat = "dd MMMM,yyyy";
                }
                else if (AppSettings.CountryCode.Equals(AppConstants.CountryCodeAU) ||
                         AppSettings.CountryCode.Equals(AppConstants.CountryCodeNZ))
                {
                    dateformat = "dd MMMM, yyyy";
                }


                tvHighDate.Text = HelperMethods.DisplayFormmatedDate(dateformat, mModel.HighScoreDate);
                tvLowDate.Text = HelperMethods.DisplayFormmatedDate(dateformat, mModel.LowScoreDate);

                // A transparent window background lets the layout's own background show, with the
                // mydialog animation style.
                dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
                dialog.Window.Attributes.WindowAnimations = Resource.Style.mydialog;
                dialog.Show();
                dialog.SetCancelable(true);
                // Clears isShown when the dialog is closed, including by back or outside touch,
                // since it is cancelable.
                dialog.DismissEvent += AlertDialog_DismissEvent;
            }

        }

        void AlertDialog_DismissEvent(object sender, EventArgs e)
        {
            isShown = false;
        }

        /// <summary>
        /// Adapter callback. The position is kept for OnContinueSave, which runs only if the user
        /// confirms.
        /// </summary>
        public void DeleteItem(int position)
        {
            Position = position;
            ShowDeleteConfirmationAlert();
        }

        /// <summary>
        /// Adapter callback with up to three selected positions, -1 meaning none. The compare
        /// button shows only when the adapter says so.
        /// </summary>
        public void VisibleCompareButton(int position1,int position2, int position3, bool isVisible)
        {
            if (isVisible)
            {
                btnCompare.Visibility = ViewStates.Visible;
            } else
            {
                btnCompare.Visibility = ViewStates.Gone;
            }
            FirstPosition = position1;
            SecondPosition = position2;
            ThirdPosition = position3;
        }

        /// <summary>
        /// Sorting moves any -1 to the front. With three picks, for example (5,0,2) sorts to
        /// (0,2,5), giving recent 0, past 2 and old 5. With two picks, (3,-1,1) sorts to (-1,1,3)
        /// and takes the last branch, giving recent 1 and past 3. The list is newest first, so a
        /// smaller index is a newer assessment.
        /// </summary>
        private void CompareGraph()
        {
            string RecentId = "";
            string PastId = "";
            string OldId = "";
            int[] positionValues = { FirstPosition, SecondPosition, ThirdPosition };
            Array.Sort(positionValues);
            FirstPosition = positionValues[0];
            SecondPosition = positionValues[1];
            ThirdPosition = positionValues[2];

            if (FirstPosition != -1 && SecondPosition != -1 && ThirdPosition != -1)
            {
                RecentId = mListAssessments[FirstPosition].APIID;
                PastId = mListAssessments[SecondPosition].APIID;
                OldId = mListAssessments[ThirdPosition].APIID;
            }
            else if (FirstPosition != -1 && SecondPosition != -1)
            {
                RecentId = mListAssessments[FirstPosition].APIID;
                PastId = mListAssessments[SecondPosition].APIID;
            }
            else if (FirstPosition != -1 && ThirdPosition != -1)
            {
                RecentId = mListAssessments[FirstPosition].APIID;
                PastId = mListAssessments[ThirdPosition].APIID;
            }
            else if (SecondPosition != -1 && ThirdPosition != -1)
            {
                RecentId = mListAssessments[SecondPosition].APIID;
                PastId = mListAssessments[ThirdPosition].APIID;
            }


            // The selected assessments are passed to the comparison screen by their APIID.
            Intent mIntent = new Intent(this.Context, typeof(DateComparisonActivity));
            Bundle mBundle = new Bundle();
            mBundle.PutString(AppConstants.KeyRecentId, RecentId);
            mBundle.PutString(AppConstants.KeyPastId, PastId);

            // The third id is added only when three assessments were picked.
            if (OldId != string.Empty)
            {
                mBundle.PutString(AppConstants.KeyOldId, OldId);
            }

            // For HCP users the current patient goes along as JSON.
            if (mPatient != null)
            {
                mBundle.PutString(AppConstants.KeyPatientDetails, JsonConvert.SerializeObject(mPatient));
            }
            mIntent.PutExtras(mBundle);
            this.Context.StartActivity(mIntent);
        }

        /// <summary>
        /// The dialog reports back through this fragment: confirming calls OnContinueSave and
        /// declining calls OnDontSave.
        /// </summary>
        private void ShowDeleteConfirmationAlert()
        {
            CustomAlertDialog deleteAlert = CustomAlertDialog.NewInstance(false, null, Resources.GetString(Resource.String.assessment_delete_message), Resources.GetString(Resource.String.assessment_delete_title), Resources.GetString(Resource.String.assessment_delete_button),false);
            deleteAlert.SetListner(this);
            deleteAlert.Show(FragmentManager.BeginTransaction(), "dialog");
        }

        /// <summary>
        /// Declining leaves the list and the stored position unchanged.
        /// </summary>
        public void OnDontSave()
        {
            
        }

        /// <summary>
        /// Deletes the assessment at Position in the newest-first list by its APIID, then reloads,
        /// refilters and rebinds so the list and chart drop it.
        /// </summary>
        public void OnContinueSave()
        {
            if (mListAssessments != null && mListAssessments.Count > 0)
            {
                ViewModel.DeleteItemFromDB(mListAssessments[Position].APIID);
                LoadHistoryFromDB();
                FilterAssessments();
                LoadHistoryList();
            }
        }
    }
}
