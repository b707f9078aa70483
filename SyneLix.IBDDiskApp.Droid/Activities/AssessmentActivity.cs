/*
 * Runs a ten-question wheel assessment in which each question is answered with a score from 0 to
 * 10, stored on the AssessmentViewModel and submitted from the last question. Navigation follows a
 * running wheel angle (startDegree) that Next and Previous move by Sweepangle. ChangeSlide turns
 * that angle into CurrentQuestion and the question texts, then ShowAnswer redraws any score
 * already stored for that question. A score tap goes through HandleAnswerClick and MarkAnswer,
 * which write the score and highlight it, then advances automatically after a short delay. For HCP
 * users a patient passed in the intent as JSON is shown in a header and forwarded to the result
 * screen; the close and incomplete-answer dialogs share the same two callbacks, told apart by
 * isFromClose.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Droid.Support.V7.AppCompat;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.ViewModels;
using Android.Animation;
using SyneLix.IBDDiskApp.Core;
using System.Text.RegularExpressions;
using Java.IO;
using Android.Content;
using SyneLix.IBDDiskApp.Core.Classes;
using Android.Support.V7.App;
using Plugin.CurrentActivity;
using Android.Views.Animations;
using Android.Preferences;
using Android.Support.V4.Widget;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using System.Globalization;
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Activities
{

    /// <summary>
    /// The screen is locked to portrait (either way up, by sensor) and is not a launcher entry;
    /// Preserve(AllMembers) keeps every member from being stripped by the linker, which matters
    /// because several members are reached only through Android callbacks.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base",
        MainLauncher = false,
        ScreenOrientation = ScreenOrientation.SensorPortrait,
        Name = "synelix.humirapp.droid.activities.AssessmentActivity")]

    [Preserve(AllMembers = true)]
    public class AssessmentActivity : MvxAppCompatActivity<AssessmentViewModel>, View.IOnClickListener, CustomAlertDialog.ICustomAlertDialog
    {
        /// <summary>
        /// imgWheel is the rotating wheel image and imgSlice is the coloured segment that drops and
        /// fades in on each step; imgSubmit replaces imgNext only on question 10.
        /// </summary>
        ImageView imgWheel, imgSlice, imgNext, imgPrev, imgSubmit;
        /// <summary>
        /// The eleven score touch points, where the index is the score itself (imgView0 means 0,
        /// imgView10 means 10); they show the chosen score as text with the current question's
        /// colour and are blank otherwise.
        /// </summary>
        TextView imgView0, imgView1, imgView2, imgView3, imgView4, imgView5, imgView6, imgView7, imgView8, imgView9, imgView10;
        /// <summary>
        /// A second set of tap targets wired to the same scores as imgView0 to imgView10, so
        /// tapping either view for a score records the same answer.
        /// </summary>
        ImageView ClickView0, ClickView1, ClickView2, ClickView3, ClickView4, ClickView5, ClickView6, ClickView7, ClickView8, ClickView9, ClickView10;
        /// <summary>
        /// The tvAbdominal to tvJoint labels stand for the ten questions and are recoloured by
        /// MarkAnswer once answered; tvPatientName, tvDOB, tvDOBValue and VerticalLine form the
        /// patient header used only for HCP users.
        /// </summary>
        TextView tvQuestionTitle, tvQuestionMessage, image_drawer, tvAbdominal, tvRegulating,tvinterpersonel, tvEducation, tvSleep, tvEnergy, tvEmotions, tvBody, tvSexual, tvJoint,txtv_Close, tvPatientName,tvDOBValue,tvDOB, tvQuestionReason;
        View Line, VerticalLine;
        RelativeLayout rlPatientDetails;
        RelativeLayout rlHelpText;
        /// <summary>
        /// Degrees the wheel turns per step; it stays at this constant and is only reassigned to it
        /// again when startDegree wraps.
        /// </summary>
        float Sweepangle = AppConstants.KeyDegreeSeparate;
        /// <summary>
        /// Running wheel rotation in degrees: 0 means question 1, each Next subtracts Sweepangle
        /// and each Previous adds it, and ChangeSlide reads the question from the resulting value.
        /// </summary>
        float startDegree;
        /// <summary>
        /// 1-based number of the question on screen (1 to 10); only ChangeSlide changes it, and
        /// every answer and colour switch keys off it.
        /// </summary>
        int CurrentQuestion = 1;
        /// <summary>
        /// Holds only the incomplete-answers dialog from OnClickSubmit, so the callbacks can
        /// dismiss it; the close dialog is kept in a local instead.
        /// </summary>
        CustomAlertDialog alertDialog;
        /// <summary>
        /// Set only for HCP users whose intent carries "PatientDetails"; stays null otherwise and
        /// is then serialised as null for the result screen.
        /// </summary>
        IPatient mPatient;
        /// <summary>
        /// Read from the intent and passed through unchanged to AssessmentResultActivity after a
        /// successful submit.
        /// </summary>
        bool HomeVisible;
        TextView tvInfo;
        ImageView imgInfo;
        /// <summary>
        /// True while the close confirmation is the active dialog, so OnContinueSave knows to
        /// finish the activity rather than only dismiss the incomplete-answers dialog.
        /// </summary>
        bool isFromClose;

        public DrawerLayout DrawerLayout { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Window.SetStatusBarColor exists only from API level 21; the translucent flag is
            // cleared and system bar backgrounds are enabled so the orange colour actually shows.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(HelperMethods.GetColorFromResourceId(Resource.Color.dark_orange_status, this));
            }
            // The layout must be inflated before InitActivity, because every FindViewById call
            // there would otherwise return null.
            SetContentView(Resource.Layout.activity_assessment);
            // Only HCP users get a patient; a missing or absent extra leaves mPatient null, and
            // InitActivity then skips the header fill.
            if (AppSettings.UserType == "HCP")
            {
                if (Intent.Extras != null && Intent.HasExtra("PatientDetails"))
                {
                    // The JSON is deserialised into the concrete Realm DTO type and stored through
                    // the IPatient interface.
                    mPatient = JsonConvert.DeserializeObject<Data.Realm.DTOs.Patient>(Intent.Extras.GetString("PatientDetails"));
                }
            }


            if (Intent.Extras != null && Intent.HasExtra("HomeVisible"))
            {
                // Defaults to false when the extra is present but not a boolean.
                HomeVisible = Intent.GetBooleanExtra("HomeVisible", false);
            }
            // InitActivity must run before HandleEvents, since HandleEvents sets listeners on the
            // view fields InitActivity assigns.
            InitActivity();
            HandleEvents();
            // The stored flag turns from 0 to 1 after the first showing, so the info screen opens
            // automatically only on the first assessment; later it is reached through tvInfo or
            // imgInfo.
            if (HelperMethods.GetAssessmentFirstTimeStatus(this) == 0)
            {
                ShowInfoScreen();
                HelperMethods.SetAssessmentFirstTimeStatus(this, 1);
            }
        }

        /// <summary>
        /// Looks up all views, applies the country-dependent help layout, puts the wheel in its
        /// question 1 state with Previous disabled, and for HCP users fills the patient header with
        /// name, age and date of birth.
        /// </summary>
        void InitActivity()
        {
            imgNext = FindViewById<ImageView>(Resource.Id.imgNext);
            imgPrev = FindViewById<ImageView>(Resource.Id.imgPrevious);
            imgWheel = FindViewById<ImageView>(Resource.Id.iv_wheel);
            imgSlice = FindViewById<ImageView>(Resource.Id.iv_slice);
            imgSubmit = FindViewById<ImageView>(Resource.Id.imgSubmit);
            // Submit stays hidden until ChangeSlide reaches question 10, where it takes the place
            // of Next.
            imgSubmit.Visibility = ViewStates.Gone;

            imgView0 = FindViewById<TextView>(Resource.Id.imgOne);
            imgView1 = FindViewById<TextView>(Resource.Id.imgTwo);
            imgView2 = FindViewById<TextView>(Resource.Id.imgThree);
            imgView3 = FindViewById<TextView>(Resource.Id.imgFour);
            imgView4 = FindViewById<TextView>(Resource.Id.imgFive);
            imgView5 = FindViewById<TextView>(Resource.Id.imgSix);
            imgView6 = FindViewById<TextView>(Resource.Id.imgSeven);
            imgView7 = FindViewById<TextView>(Resource.Id.imgEight);
            imgView8 = FindViewById<TextView>(Resource.Id.imgNine);
            imgView9 = FindViewById<TextView>(Resource.Id.imgTen);
            imgView10 = FindViewById<TextView>(Resource.Id.imgEleven);

            ClickView0 = FindViewById<ImageView>(Resource.Id.one);
            ClickView1 = FindViewById<ImageView>(Resource.Id.two);
            ClickView2 = FindViewById<ImageView>(Resource.Id.three);
            ClickView3 = FindViewById<ImageView>(Resource.Id.four);
            ClickView4 = FindViewById<ImageView>(Resource.Id.five);
            ClickView5 = FindViewById<ImageView>(Resource.Id.six);
            ClickView6 = FindViewById<ImageView>(Resource.Id.seven);
            ClickView7 = FindViewById<ImageView>(Resource.Id.eight);
            ClickView8 = FindViewById<ImageView>(Resource.Id.nine);
            ClickView9 = FindViewById<ImageView>(Resource.Id.ten);
            ClickView10 = FindViewById<ImageView>(Resource.Id.eleven);

            tvAbdominal = FindViewById<TextView>(Resource.Id.tvAbdominalPain);
            tvRegulating = FindViewById<TextView>(Resource.Id.tvRegulatinDefecaion);
            tvinterpersonel = FindViewById<TextView>(Resource.Id.tvInterpersonelInteractions);
            tvEducation = FindViewById<TextView>(Resource.Id.tvEducationAndWork);
            tvEnergy = FindViewById<TextView>(Resource.Id.tvEnergy);
            tvEmotions = FindViewById<TextView>(Resource.Id.tvEmotions);
            tvBody = FindViewById<TextView>(Resource.Id.tvBodyImage);
            tvSleep = FindViewById<TextView>(Resource.Id.tvSleep);
            tvSexual = FindViewById<TextView>(Resource.Id.tvSexualFunction);
            tvJoint = FindViewById<TextView>(Resource.Id.tvJointPain);

            rlPatientDetails = FindViewById<RelativeLayout>(Resource.Id.rlPatientDetails);
            image_drawer = FindViewById<TextView>(Resource.Id.image_drawer);

            tvQuestionTitle = FindViewById<TextView>(Resource.Id.tv_question_title);
            tvQuestionMessage = FindViewById<TextView>(Resource.Id.tv_question_message);
            // A scrolling movement method lets a long reason text scroll inside the TextView, and
            // the scroll is reset to the top so a new question never opens part way down.
            tvQuestionMessage.MovementMethod = Android.Text.Method.ScrollingMovementMethod.Instance;
            this.tvQuestionMessage.ScrollTo(0, 0);
            DrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer);

            Line = FindViewById<View>(Resource.Id.view_line);

            txtv_Close = FindViewById<TextView>(Resource.Id.Close); tvPatientName = FindViewById<TextView>(Resource.Id.tvPatientName);
            tvDOBValue = FindViewById<TextView>(Resource.Id.tvDOBValue);
            tvDOB = FindViewById<TextView>(Resource.Id.tvDOB);
            VerticalLine = FindViewById<View>(Resource.Id.view_verticline);
            tvQuestionReason = FindViewById<TextView>(Resource.Id.question_reason);
            this.tvInfo = FindViewById<TextView>(Resource.Id.tvInfo);
            this.imgInfo = FindViewById<ImageView>(Resource.Id.imgInfo);
            this.rlHelpText = FindViewById<RelativeLayout>(Resource.Id.rlHelpText);
            // For country code "BE" the reason line and info icon are hidden and the info text
            // link with its help panel is shown; every other country gets the reverse, while the
            // line spacing is the same in both branches.
            if (AppSettings.CountryCode.Equals("BE"))
            {
                tvQuestionReason.Visibility = ViewStates.Gone;
                this.tvQuestionMessage.SetLineSpacing(0,0.9f);
                imgInfo.Visibility = ViewStates.Gone;
                tvInfo.Visibility = ViewStates.Visible;
                this.rlHelpText.Visibility = ViewStates.Visible;
            }
            else
            {
                tvQuestionReason.Visibility = ViewStates.Visible;
                this.tvQuestionMessage.SetLineSpacing(0, 0.9f);
                imgInfo.Visibility = ViewStates.Visible;
                tvInfo.Visibility = ViewStates.Gone;
                this.rlHelpText.Visibility = ViewStates.Gone;
            }
            // Starts with every touch point blank and the counter at "1/10", matching
            // CurrentQuestion's initial value.
            InvisibleTouchPoints();
            // Question 1 has no previous question, so the back arrow starts disabled with its
            // greyed image; ChangeSlide enables it again on any other question.
            imgPrev.Clickable = false;
            imgPrev.Enabled = false;
            imgPrev.SetBackgroundResource(Resource.Drawable.arrow_left_disabled);
            if (AppSettings.UserType == "HCP")
            {
                rlPatientDetails.Visibility = ViewStates.Visible;
                Line.Visibility= ViewStates.Visible;
                // Name choice: first and last name when both are non-empty, otherwise whichever
                // one is non-empty, otherwise the patient id; for example FirstName "Ann" with an
                // empty LastName shows "Ann".
                if(mPatient != null)
                {
                    if (mPatient.FirstName != null && mPatient.LastName != null && (!mPatient.LastName.Equals("") && !mPatient.FirstName.Equals("")))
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
                        tvPatientName.Text =mPatient.PatientId;
                    }
                    // The id goes to the view model whatever name is displayed, so the submit can
                    // be tied to this patient.
                    ViewModel.PatientID = mPatient.PatientId;
                    
                    // With no DOB the else branch hides the date row; with one, any failure inside
                    // the try also hides it.
                    if(mPatient.DOB !=null)
                    {
                        try
                        {

                        
                        // ParseExact accepts only the exact "dd/MM/yyyy" layout, so "07/11/1985"
                        // becomes 7 November 1985, while "7/11/1985" or "1985-11-07" throws and
                        // lands in the catch.
                        DateTime dob = DateTime.ParseExact(mPatient.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        
                            // Only a date later than DateTime.MinValue gets the age appended; the
                            // name itself is chosen again with the same rules as above, now ending
                            // in "(age)".
                            if (dob > DateTime.MinValue)
                            {

                                tvPatientName.Visibility = ViewStates.Visible;

                                if (mPatient.FirstName != null && mPatient.LastName != null && (!mPatient.LastName.Equals("") && !mPatient.FirstName.Equals("")))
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
                                    tvPatientName.Text = mPatient.PatientId + "(" + Core.HelperMethods.GetCurrentAge(dob) + ")";
                                }
                            }
                        // Builds the English ordinal suffix for the day: 1, 21 and 31 give "st", 2
                        // and 22 give "nd", 3 and 23 give "rd", and everything else gives "th".
                        string suffix;
                        

                        int number = dob.Day;
                        // The last digit picks the suffix, but 11, 12 and 13 also end in 1, 2 and
                        // 3 and must still read "th", hence the inner checks.
                        switch (number %10)
                        {
                            case 1:

                                if (number == 11)
                                    suffix = "th";
                                else
                                    suffix = "st";
                                break;
                            case 2:
                                if (number == 12)
                                    suffix = "th";
                                else
                                    suffix = "nd";
                                break;
                            case 3:
                                if (number == 13)
                                    suffix = "th";
                                else
                                    suffix = "rd";
                                break;
                            default:
                                suffix = "th";
                                break;
                        }

                        // The language comes from the default shared preferences; a missing
                        // "language" key yields an empty string and takes the non-English format.
                        var preference = PreferenceManager.GetDefaultSharedPreferences(this);

                        string lang = preference.GetString("language", "");

                        if (lang.Equals("en"))
                        {
                            // The suffix is quoted so the date pattern treats it as literal text;
                            // for day 22 the pattern becomes " dd'nd' MMM yyyy", which keeps its
                            // leading space.
                            var formattedDate = HelperMethods.DisplayFormmatedDate(" dd'" + suffix + "' MMM yyyy", dob);
                            // Any dots in the formatted result, such as those after an abbreviated
                            // month name, are stripped from the English display.
                            if (formattedDate.Contains("."))
                            {
                                formattedDate = formattedDate.Replace(".", "");
                            }
                            tvDOBValue.Text = formattedDate;

                        }
                        else
                            tvDOBValue.Text = HelperMethods.DisplayFormmatedDate("dd MMM yyyy", dob);
                        // The DOB label and divider are shown only after the date has been parsed
                        // and formatted without error.
                        tvDOB.Visibility = ViewStates.Visible;

                        VerticalLine.Visibility = ViewStates.Visible;
                    }
                        catch(Exception exception)
                        {
                            // Any exception in the block, whether from parsing, age calculation or
                            // formatting, clears and hides the date row; tvPatientName keeps
                            // whatever text was already set.
                            tvDOBValue.Text = "";
                            tvDOB.Visibility = ViewStates.Gone;
                            VerticalLine.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        // No date of birth: the row and divider are hidden and the method ends,
                        // since nothing else is left to set up.
                        tvDOBValue.Text = "";
                        tvDOB.Visibility = ViewStates.Gone;
                        VerticalLine.Visibility = ViewStates.Gone;
                        return;

                    }
                }
            }
            else
            {
                // Non-HCP users have no patient header, so the header and its separator line are
                // hidden.
                rlPatientDetails.Visibility = ViewStates.Gone;
                Line.Visibility = ViewStates.Gone;

            }
        }
        /// <summary>
        /// Runs before OnCreate, so the context wrapped by LocaleHelper.wrap is the one this
        /// activity later uses to load its strings and resources.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
        /// <summary>
        /// Every clickable view goes to the single OnClick handler below, which tells them apart by
        /// view id.
        /// </summary>
        void HandleEvents()
        {
            imgNext.SetOnClickListener(this);
            imgPrev.SetOnClickListener(this);
            imgSubmit.SetOnClickListener(this);
            imgView0.SetOnClickListener(this);
            imgView1.SetOnClickListener(this);
            imgView2.SetOnClickListener(this);
            imgView3.SetOnClickListener(this);
            imgView4.SetOnClickListener(this);
            imgView5.SetOnClickListener(this);
            imgView6.SetOnClickListener(this);
            imgView7.SetOnClickListener(this);
            imgView8.SetOnClickListener(this);
            imgView9.SetOnClickListener(this);
            imgView10.SetOnClickListener(this);

            ClickView0.SetOnClickListener(this);
            ClickView1.SetOnClickListener(this);
            ClickView2.SetOnClickListener(this);
            ClickView3.SetOnClickListener(this);
            ClickView4.SetOnClickListener(this);
            ClickView5.SetOnClickListener(this);
            ClickView6.SetOnClickListener(this);
            ClickView7.SetOnClickListener(this);
            ClickView8.SetOnClickListener(this);
            ClickView9.SetOnClickListener(this);
            ClickView10.SetOnClickListener(this);
            tvInfo.SetOnClickListener(this);
            imgInfo.SetOnClickListener(this);
            txtv_Close.SetOnClickListener(this);

            image_drawer.SetOnClickListener(this);
        }
        /// <summary>
        /// Clears the background and text of all eleven score touch points and refreshes the "n/10"
        /// counter from CurrentQuestion; HandleAnswerClick calls it first, so at most one score
        /// stays highlighted.
        /// </summary>
        void InvisibleTouchPoints()
        {
            imgView0.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView1.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView2.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView3.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView4.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView5.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView6.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView7.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView8.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView9.SetBackgroundResource(Android.Resource.Color.Transparent);
            imgView10.SetBackgroundResource(Android.Resource.Color.Transparent);

            imgView0.SetText("", TextView.BufferType.Normal);
            imgView1.SetText("", TextView.BufferType.Normal);
            imgView2.SetText("", TextView.BufferType.Normal);
            imgView3.SetText("", TextView.BufferType.Normal);
            imgView4.SetText("", TextView.BufferType.Normal);
            imgView5.SetText("", TextView.BufferType.Normal);
            imgView6.SetText("", TextView.BufferType.Normal);
            imgView7.SetText("", TextView.BufferType.Normal);
            imgView8.SetText("", TextView.BufferType.Normal);
            imgView9.SetText("", TextView.BufferType.Normal);
            imgView10.SetText("", TextView.BufferType.Normal);
            // The counter reads CurrentQuestion as it stands now; Next and Previous call this
            // before ChangeSlide, and ChangeSlide rewrites the counter once the question has
            // changed.
            image_drawer.SetText(CurrentQuestion.ToString() + "/10", TextView.BufferType.Normal);
        }

        /// <summary>
        /// Score taps from either view set pass the score (0 to 10) to HandleAnswerClick and then
        /// schedule an automatic advance; navigation, submit, drawer, close and info views each go
        /// to their own action.
        /// </summary>
        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.imgNext:
                    NextClickAction();

                    break;
                case Resource.Id.imgPrevious:
                    PreviosClickAction();

                    break;
                // imgOne to imgEleven map to scores 0 to 10, so imgOne records 0 and imgEleven
                // records 10.
                case Resource.Id.imgOne:
                    HandleAnswerClick(0);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgTwo:
                    HandleAnswerClick(1);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgThree:
                    HandleAnswerClick(2);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgFour:
                    HandleAnswerClick(3);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgFive:
                    HandleAnswerClick(4);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgSix:
                    HandleAnswerClick(5);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgSeven:
                    HandleAnswerClick(6);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgEight:
                    HandleAnswerClick(7);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgNine:
                    HandleAnswerClick(8);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgTen:
                    HandleAnswerClick(9);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgEleven:
                    HandleAnswerClick(10);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.imgSubmit:
                    OnClickSubmit();
                    break;
                case Resource.Id.image_drawer:

                    PerformDrawerAction();

                    break;
                // The ImageView tap targets one to eleven map to the same scores 0 to 10 as the
                // TextViews above.
                case Resource.Id.one:
                    HandleAnswerClick(0);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.two:
                    HandleAnswerClick(1);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.three:
                    HandleAnswerClick(2);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.four:
                    HandleAnswerClick(3);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.five:
                    HandleAnswerClick(4);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.six:
                    HandleAnswerClick(5);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.seven:
                    HandleAnswerClick(6);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.eight:
                    HandleAnswerClick(7);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.nine:
                    HandleAnswerClick(8);
                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.ten:
                    HandleAnswerClick(9);

                    NextActionCallAfterDelay();
                    break;
                case Resource.Id.eleven:
                    HandleAnswerClick(10);

                    NextActionCallAfterDelay();
                    break;
                // The on-screen close view and the back button both go through the same
                // confirmation dialog.
                case Resource.Id.Close:
                    ShowCloseAlert();
                    break;
                case Resource.Id.tvInfo:
                    ShowInfoScreen();
                    break;
                case Resource.Id.imgInfo:
                    ShowInfoScreen();
                    break;
            }
        }

        /// <summary>
        /// base.OnBackPressed is not called, so back never leaves the activity directly; leaving
        /// depends on the dialog's OnContinueSave path.
        /// </summary>
        public override void OnBackPressed()
        {
            ShowCloseAlert();

        }

        /// <summary>
        /// Shows the save or discard confirmation with this activity as its listener; isFromClose
        /// is set first so that the later callback knows this dialog is the source.
        /// </summary>
        void ShowCloseAlert()
        {
            isFromClose = true;
            CustomAlertDialog closeAlertDialog = CustomAlertDialog.NewInstance(false, null, this.Resources.GetString(Resource.String.alert_close_title), this.Resources.GetString(Resource.String.alert_save), this.Resources.GetString(Resource.String.alert_dsicard), false);
            closeAlertDialog.SetListner(this);
            closeAlertDialog.Show(this.SupportFragmentManager.BeginTransaction(), "dialog");
        }
        /// <summary>
        /// Toggles the start-side drawer, which holds the ten question labels coloured by
        /// MarkAnswer.
        /// </summary>
        void PerformDrawerAction()
        {
            if (DrawerLayout.IsDrawerOpen((int)GravityFlags.Start))
            {
                DrawerLayout.CloseDrawer((int)GravityFlags.Start);
            }
            else
            {
                DrawerLayout.OpenDrawer((int)GravityFlags.Start);
            }
        }

        /// <summary>
        /// Checks that all ten answers are set, awaits the view model's submit, and on success
        /// replaces this screen with the result screen; if the submit returns false the screen
        /// stays as it is.
        /// </summary>
        async void OnClickSubmit()
        {
            // -1 marks an unanswered question, so any single -1 among the ten view model values
            // blocks the submit.
            if (ViewModel.ABDOMINALPAIN == -1 || ViewModel.REGULATINGDEFECATION == -1 || ViewModel.INTERPERSONALINTERACTIONS == -1 ||
                ViewModel.EDUCATIONANDWORK == -1 || ViewModel.SLEEP == -1 || ViewModel.ENERGY == -1 || ViewModel.EMOTIONS == -1 ||
                ViewModel.BODYIMAGE == -1 || ViewModel.SEXUALFUNCTIONS == -1 || ViewModel.JOINTPAIN == -1)
            {
                // Cleared so that pressing OK on this dialog only dismisses it and does not finish
                // the activity.
                isFromClose = false;
                alertDialog = CustomAlertDialog.NewInstance(false, null, this.Resources.GetString(Resource.String.alert_all_questions), null, this.Resources.GetString(Resource.String.alert_ok), true);
                alertDialog.SetListner(this);
                alertDialog.Show(this.SupportFragmentManager.BeginTransaction(), "dialog");
                return;
            }
            bool isSubmitSuccess = false;
            // The UI keeps running while the submit is awaited; the code after it runs only once
            // the view model reports success or failure.
            isSubmitSuccess = await ViewModel.SubmitAssessment();

            if (isSubmitSuccess)
            {
                // Finish is called before the result activity starts, so this screen is not left
                // on the back stack behind the result screen.
                Finish();
                Intent assementResultIntent = new Intent(this, typeof(AssessmentResultActivity));
                Bundle bundle = new Bundle();
                bundle.PutBoolean("HomeVisible", HomeVisible);
                bundle.PutBoolean("AlertNeeded", true);
                bundle.PutString("APIID", ViewModel.APIID);
                // For non-HCP users mPatient is null, and Json.NET serialises that as the string
                // "null".
                bundle.PutString("PatientDetails", JsonConvert.SerializeObject(mPatient));
                assementResultIntent.PutExtras(bundle);

                StartActivity(assementResultIntent);
            }
        }

        /// <summary>
        /// Moves to the next question 300 ms after an answer tap so the highlighted score is
        /// visible first; on question 10 nothing is scheduled and the user must press Submit.
        /// </summary>
        void NextActionCallAfterDelay()
        {
            if (CurrentQuestion != 10)
            {
                // new Handler() binds to the looper of the calling thread, which is the UI thread
                // here because the call comes from a click, so NextClickAction runs on the UI
                // thread.
                Handler handler = new Handler();
                Action myAction = () =>
                {
                    NextClickAction();
                };
                handler.PostDelayed(myAction, 300);
            }
        }

        /// <summary>
        /// Records a score for the current question and highlights its touch point; positions 0 to
        /// 10 match a case, while -1 (unanswered) matches none and leaves every touch point blank
        /// after the clear.
        /// </summary>
        void HandleAnswerClick(int position, bool isAnimationNeeded = false)
        {

            // The score is written to the view model before the visual update; when ShowAnswer
            // replays a stored value this rewrites that same value.
            MarkAnswer(CurrentQuestion, position);
            // Clearing all touch points first ensures that only the newly chosen score remains
            // highlighted.
            InvisibleTouchPoints();
            // The animation is requested only from ShowAnswer, when revisiting a question, and not
            // for direct taps.
            switch (position)
            {
                case 0:
                    SetBacckgroundImage(imgView0, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView0);
                    break;
                case 1:
                    SetBacckgroundImage(imgView1, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView1);
                    break;
                case 2:
                    SetBacckgroundImage(imgView2, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView2);
                    break;
                case 3:
                    SetBacckgroundImage(imgView3, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView3);
                    break;
                case 4:
                    SetBacckgroundImage(imgView4, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView4);
                    break;
                case 5:
                    SetBacckgroundImage(imgView5, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView5);
                    break;
                case 6:
                    SetBacckgroundImage(imgView6, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView6);
                    break;
                case 7:
                    SetBacckgroundImage(imgView7, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView7);
                    break;
                case 8:
                    SetBacckgroundImage(imgView8, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView8);
                    break;
                case 9:
                    SetBacckgroundImage(imgView9, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView9);
                    break;
                case 10:
                    SetBacckgroundImage(imgView10, position);
                    if (isAnimationNeeded)
                        AnimateAnswer(imgView10);
                    break;
            }
        }



        /// <summary>
        /// The background and text colour follow the current question, not the score: on question
        /// 3, tapping score 7 gives imgView7 the option_three style with the text "7".
        /// </summary>
        void SetBacckgroundImage(TextView view, int position)
        {

            switch (CurrentQuestion)
            {
                case 1:
                    view.SetBackgroundResource(Resource.Drawable.option_one);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_one, this));
                    break;
                case 2:
                    view.SetBackgroundResource(Resource.Drawable.option_two);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_two, this));
                    break;
                case 3:
                    view.SetBackgroundResource(Resource.Drawable.option_three);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_three, this));
                    break;
                case 4:
                    view.SetBackgroundResource(Resource.Drawable.option_four);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_four, this));
                    break;
                case 5:
                    view.SetBackgroundResource(Resource.Drawable.option_five);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_five, this));
                    break;
                case 6:
                    view.SetBackgroundResource(Resource.Drawable.option_six);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_six, this));
                    break;
                case 7:
                    view.SetBackgroundResource(Resource.Drawable.option_seven);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_seven, this));
                    break;
                case 8:
                    view.SetBackgroundResource(Resource.Drawable.option_eight);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_eight, this));
                    break;
                case 9:
                    view.SetBackgroundResource(Resource.Drawable.option_nine);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_nine, this));
                    break;
                case 10:
                    view.SetBackgroundResource(Resource.Drawable.option_ten);
                    view.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_ten, this));
                    break;
            }
            // The touch point shows the score number itself, 0 to 10.
            view.SetText((position.ToString()), TextView.BufferType.Normal);

        }

        /// <summary>
        /// Drops the view 120 pixels over 600 ms while fading it in over 1200 ms, then lifts it
        /// back over 600 ms starting after a 600 ms delay, so the drop and the return play back to
        /// back.
        /// </summary>
        void AnimateAnswer(View view)
        {
            ObjectAnimator slideInY = ObjectAnimator.OfFloat(view, "translationY", 0, 120);
            slideInY.SetDuration(600);
            slideInY.Start();
            ObjectAnimator animation = ObjectAnimator.OfFloat(view, "alpha", 0f, 1);
            animation.SetDuration(1200);
            animation.Start();
            ObjectAnimator slideInY1 = ObjectAnimator.OfFloat(view, "translationY", 120, 0);
            slideInY1.SetDuration(600);
            slideInY1.StartDelay = 600;
            slideInY1.Start();
        }

        /// <summary>
        /// Writes a score to the view model property that belongs to the question number and, for
        /// any real score, colours that question's drawer label white on its coloured oval.
        /// </summary>
        void MarkAnswer(int currentQuestion, int position)
        {
            switch (currentQuestion)
            {
                case 1:
                    ViewModel.ABDOMINALPAIN = position;
                    // A -1 still overwrites the stored score but does not restyle the label, so a
                    // label already coloured keeps its colour.
                    if (position != -1)
                    {
                        tvAbdominal.SetBackgroundResource(Resource.Drawable.bg_oval_one);
                        tvAbdominal.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
                case 2:
                    ViewModel.REGULATINGDEFECATION = position;
                    if (position != -1)
                    {
                        tvRegulating.SetBackgroundResource(Resource.Drawable.bg_oval_two);
                        tvRegulating.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
                case 3:
                    ViewModel.INTERPERSONALINTERACTIONS = position;
                    if (position != -1)
                    {
                        tvinterpersonel.SetBackgroundResource(Resource.Drawable.bg_oval_three);
                        tvinterpersonel.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
                case 4:
                    ViewModel.EDUCATIONANDWORK = position;
                    if (position != -1)
                    {
                        tvEducation.SetBackgroundResource(Resource.Drawable.bg_oval_four);
                        tvEducation.SetTextColor(Android.Graphics.Color.White);
                    }

                    break;
                case 5:
                    ViewModel.SLEEP = position;
                    if (position != -1)
                    {
                        tvSleep.SetBackgroundResource(Resource.Drawable.bg_oval_five);
                        tvSleep.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
                case 6:
                    ViewModel.ENERGY = position;
                    if (position != -1)
                    {
                        tvEnergy.SetBackgroundResource(Resource.Drawable.bg_oval_six);
                        tvEnergy.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
                case 7:
                    ViewModel.EMOTIONS = position;
                    if (position != -1)
                    {
                        tvEmotions.SetBackgroundResource(Resource.Drawable.bg_oval_seven);
                        tvEmotions.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
                case 8:
                    ViewModel.BODYIMAGE = position;
                    if (position != -1)
                    {
                        tvBody.SetBackgroundResource(Resource.Drawable.bg_oval_eight);
                        tvBody.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
                case 9:
                    ViewModel.SEXUALFUNCTIONS = position;
                    if (position != -1)
                    {
                        tvSexual.SetBackgroundResource(Resource.Drawable.bg_oval_nine);
                        tvSexual.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
                case 10:
                    ViewModel.JOINTPAIN = position;
                    if (position != -1)
                    {
                        tvJoint.SetBackgroundResource(Resource.Drawable.bg_oval_ten);
                        tvJoint.SetTextColor(Android.Graphics.Color.White);
                    }
                    break;
            }
        }



        /// <summary>
        /// Steps back one question: the wheel turns +Sweepangle with a bounce over 1200 ms, the
        /// slice drops and fades in again, then ChangeSlide and ShowAnswer update the question and
        /// its stored answer.
        /// </summary>
        void PreviosClickAction() 
        {
            InvisibleTouchPoints();
            // Once the running angle has reached +360 it wraps to 0 so the angle stays inside the
            // -360 to 360 range that ChangeSlide handles.
            if(startDegree >=360)
            {
                startDegree = 0;
                Sweepangle = AppConstants.KeyDegreeSeparate;
            }
            // The rotation animates from the current angle to the target angle, so the wheel turns
            // by exactly one step from wherever it last stopped.
            var rotateAnimaion = ObjectAnimator.OfFloat(imgWheel, "rotation", startDegree,startDegree + Sweepangle);
            rotateAnimaion.SetDuration(1200);
            rotateAnimaion.SetInterpolator(new BounceInterpolator());
            rotateAnimaion.Start();

            // Same drop, fade and lift sequence as AnimateAnswer, applied to the slice image.
            ObjectAnimator slideInY = ObjectAnimator.OfFloat(imgSlice, "translationY", 0, 120);
            slideInY.SetDuration(600);
            slideInY.Start();
            ObjectAnimator animation = ObjectAnimator.OfFloat(imgSlice, "alpha", 0f, 1);
            animation.SetDuration(1200);
            animation.Start();
            ObjectAnimator slideInY1 = ObjectAnimator.OfFloat(imgSlice, "translationY", 120, 0);
            slideInY1.SetDuration(600);
            slideInY1.StartDelay = 600;
            slideInY1.Start();
            // ChangeSlide gets the target angle before startDegree is updated; the float is cast
            // to int so it can match the whole-number cases.
            ChangeSlide((int)(startDegree + Sweepangle));
            startDegree += Sweepangle;
            // ShowAnswer runs after ChangeSlide so it reads the new CurrentQuestion and replays
            // that question's stored score with animation.
            ShowAnswer();
        }
        /// <summary>
        /// Steps forward one question; the wheel turns by -Sweepangle. For example, from
        /// startDegree 0 the target angle is -Sweepangle, and with a 36-degree step
        /// ChangeSlide(-36) selects question 2.
        /// </summary>
        void NextClickAction() 
        {
            InvisibleTouchPoints();
            // Once the running angle has reached -360 it wraps to 0, keeping the value within the
            // range ChangeSlide handles.
            if(startDegree<=-360)
            {
                startDegree = 0;
                Sweepangle = AppConstants.KeyDegreeSeparate;
            }
            var rotateAnimaion = ObjectAnimator.OfFloat(imgWheel, "rotation", startDegree,  startDegree - Sweepangle);
            rotateAnimaion.SetDuration(1200);
            rotateAnimaion.SetInterpolator(new BounceInterpolator());
            rotateAnimaion.Start();

            ObjectAnimator slideInY = ObjectAnimator.OfFloat(imgSlice, "translationY", 0, 120);
            slideInY.SetDuration(600);
            slideInY.Start();
            ObjectAnimator animation = ObjectAnimator.OfFloat(imgSlice, "alpha", 0f, 1);
            animation.SetDuration(1200);
            animation.Start();
            ObjectAnimator slideInY1 = ObjectAnimator.OfFloat(imgSlice, "translationY", 120, 0);
            slideInY1.SetDuration(600);
            slideInY1.StartDelay = 600;
            slideInY1.Start();
            // The target angle is computed before startDegree changes: from -288, a 36-degree step
            // gives ChangeSlide(-324), which is question 10.
            ChangeSlide((int)(startDegree -Sweepangle));
            startDegree -= Sweepangle;
            ShowAnswer();
        }

        /// <summary>
        /// Replays the stored score of the current question through HandleAnswerClick with
        /// animation, so revisited questions show their earlier answer and unanswered ones (-1)
        /// show nothing.
        /// </summary>
        void ShowAnswer()
        {
            switch(CurrentQuestion)
            {
                case 1:
                    HandleAnswerClick(ViewModel.ABDOMINALPAIN, true);
                    break;
                case 2:
                    HandleAnswerClick(ViewModel.REGULATINGDEFECATION, true);
                    break;
                case 3:
                    HandleAnswerClick(ViewModel.INTERPERSONALINTERACTIONS, true);
                    break;
                case 4:
                    HandleAnswerClick(ViewModel.EDUCATIONANDWORK, true);
                    break;
                case 5:
                    HandleAnswerClick(ViewModel.SLEEP, true);
                    break;
                case 6:
                    HandleAnswerClick(ViewModel.ENERGY, true);
                    break;
                case 7:
                    HandleAnswerClick(ViewModel.EMOTIONS, true);
                    break;
                case 8:
                    HandleAnswerClick(ViewModel.BODYIMAGE, true);
                    break;
                case 9:
                    HandleAnswerClick(ViewModel.SEXUALFUNCTIONS, true);
                    break;
                case 10:
                    HandleAnswerClick(ViewModel.JOINTPAIN, true);
                    break;
            }
        }

        /// <summary>
        /// Maps the wheel angle to a question: -k×36 for k from 0 to 9 gives question k+1, and
        /// +k×36 for k from 1 to 9 gives question 11-k. The values 0, 360 and -360 all give
        /// question 1, while any angle not listed leaves CurrentQuestion and the texts unchanged.
        /// </summary>
        void ChangeSlide(int currentangle)
        {
            // Resets Submit hidden, Next shown and Previous enabled; only the question 1 and
            // question 10 cases then override these defaults.
            imgSubmit.Visibility = ViewStates.Gone;
            imgNext.Visibility = ViewStates.Visible;
            imgPrev.Clickable = true;
            imgPrev.Enabled = true;
            imgPrev.SetBackgroundResource(Resource.Drawable.arrow_left_enabled);
            switch (currentangle)
            {
                // Question 1 disables Previous again because there is nothing before it.
                case 0:
                    CurrentQuestion = 1;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_one);
                    tvQuestionTitle.SetText(Resource.String.question_one);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_one, this));
                    tvQuestionMessage.SetText(Resource.String.reason_one);
                    imgPrev.Clickable = false;
                    imgPrev.Enabled = false;
                    imgPrev.SetBackgroundResource(Resource.Drawable.arrow_left_disabled);
                    break;
                case 360:
                    CurrentQuestion = 1;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_one);
                    tvQuestionTitle.SetText(Resource.String.question_one);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_one, this));
                    imgPrev.Clickable = false;
                    imgPrev.Enabled = false;
                    imgPrev.SetBackgroundResource(Resource.Drawable.arrow_left_disabled);
                    tvQuestionMessage.SetText(Resource.String.reason_one);
                    break;
                // +36 is one step back from 0 and therefore the last question, so, like -324, it
                // swaps Next for Submit.
                case 36:
                    CurrentQuestion = 10;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_tenth);
                    tvQuestionTitle.SetText(Resource.String.question_ten);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_ten, this));
                    imgSubmit.Visibility = ViewStates.Visible;
                    imgNext.Visibility = ViewStates.Gone;
                    tvQuestionMessage.SetText(Resource.String.reason_ten);
                    break;
                case 72:
                    CurrentQuestion = 9;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_ninth);
                    tvQuestionTitle.SetText(Resource.String.question_nine);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_nine, this));
                    tvQuestionMessage.SetText(Resource.String.reason_nine);
                    break;
                case 108:
                    CurrentQuestion = 8;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_eight);
                    var eighthQuestion = this.Resources.GetString(Resource.String.question_eight);
                    // Tab, newline and carriage-return characters in this title are each replaced
                    // by a space, so a title stored as two lines shows on one; "\r\n" becomes two
                    // spaces.
                    eighthQuestion = Regex.Replace(eighthQuestion, @"\t|\n|\r", " ");
                    tvQuestionTitle.SetText(eighthQuestion, TextView.BufferType.Normal);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_eight, this));
                    tvQuestionMessage.SetText(Resource.String.reason_eight);
                    break;
                case 144:
                    CurrentQuestion = 7;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_seven);
                    tvQuestionTitle.SetText(Resource.String.question_seven);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_seven, this));
                    tvQuestionMessage.SetText(Resource.String.reason_seven);
                    break;
                case 180:
                    CurrentQuestion = 6;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_six);
                    tvQuestionTitle.SetText(Resource.String.question_six);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_six, this));
                    tvQuestionMessage.SetText(Resource.String.reason_six);
                    break;
                case 216:
                    CurrentQuestion = 5;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_five);
                    tvQuestionTitle.SetText(Resource.String.question_five);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_five, this));
                    tvQuestionMessage.SetText(Resource.String.reason_five);
                    break;
                case 252:
                    CurrentQuestion = 4;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_four);
                    var fourthQuestion = this.Resources.GetString(Resource.String.question_four);
                    fourthQuestion = Regex.Replace(fourthQuestion, @"\t|\n|\r", " ");
                    tvQuestionTitle.SetText(fourthQuestion, TextView.BufferType.Normal);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_four, this));
                    tvQuestionMessage.SetText(Resource.String.reason_four);
                    break;
                case 288:
                    CurrentQuestion = 3;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_three);
                    var thirrdQuestion = this.Resources.GetString(Resource.String.question_three);
                    thirrdQuestion = Regex.Replace(thirrdQuestion, @"\t|\n|\r", " ");
                    tvQuestionTitle.SetText(thirrdQuestion, TextView.BufferType.Normal);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_three, this));
                    tvQuestionMessage.SetText(Resource.String.reason_three);
                    break;
                case 324:
                    CurrentQuestion = 2;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_second);
                    var secondQuestion = this.Resources.GetString(Resource.String.question_two);
                    secondQuestion = Regex.Replace(secondQuestion, @"\t|\n|\r", " ");
                    tvQuestionTitle.SetText(secondQuestion, TextView.BufferType.Normal);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_two, this));
                    tvQuestionMessage.SetText(Resource.String.reason_two);
                    break;
                // The negative angles are the normal forward path: each further -36 from 0 moves
                // on by one question.
                case -36:

                    CurrentQuestion = 2;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_second);
                    var secondQuestion1 = this.Resources.GetString(Resource.String.question_two);
                    secondQuestion1 = Regex.Replace(secondQuestion1, @"\t|\n|\r", " ");
                    tvQuestionTitle.SetText(secondQuestion1, TextView.BufferType.Normal);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_two, this));
                    tvQuestionMessage.SetText(Resource.String.reason_two);
                    break;
                case -72:
                    CurrentQuestion = 3;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_three);
                    var thirrdQuestion1 = this.Resources.GetString(Resource.String.question_three);
                    thirrdQuestion1 = Regex.Replace(thirrdQuestion1, @"\t|\n|\r", " ");
                    tvQuestionTitle.SetText(thirrdQuestion1, TextView.BufferType.Normal);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_three, this));
                    tvQuestionMessage.SetText(Resource.String.reason_three);
                    break;
                case -108:
                    CurrentQuestion = 4;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_four);
                    var fourthQuestion1 = this.Resources.GetString(Resource.String.question_four);
                    fourthQuestion1 = Regex.Replace(fourthQuestion1, @"\t|\n|\r", " ");
                    tvQuestionTitle.SetText(fourthQuestion1, TextView.BufferType.Normal);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_four, this));
                    tvQuestionMessage.SetText(Resource.String.reason_four);
                    break;
                case -144:
                    CurrentQuestion = 5;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_five);
                    tvQuestionTitle.SetText(Resource.String.question_five);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_five, this));
                    tvQuestionMessage.SetText(Resource.String.reason_five);
                    break;
                case -180:
                    CurrentQuestion = 6;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_six);
                    tvQuestionTitle.SetText(Resource.String.question_six);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_six, this));
                    tvQuestionMessage.SetText(Resource.String.reason_six);
                    break;
                case -216:
                    CurrentQuestion = 7;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_seven);
                    tvQuestionTitle.SetText(Resource.String.question_seven);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_seven, this));
                    tvQuestionMessage.SetText(Resource.String.reason_seven);
                    break;
                case -252:
                    CurrentQuestion = 8;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_eight);
                    var eighthQuestion1 = this.Resources.GetString(Resource.String.question_eight);
                    eighthQuestion1 = Regex.Replace(eighthQuestion1, @"\t|\n|\r", " ");
                    tvQuestionTitle.SetText(eighthQuestion1, TextView.BufferType.Normal);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_eight, this));
                    tvQuestionMessage.SetText(Resource.String.reason_eight);
                    break;
                case -288:
                    CurrentQuestion = 9;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_ninth);
                    tvQuestionTitle.SetText(Resource.String.question_nine);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_nine, this));
                    tvQuestionMessage.SetText(Resource.String.reason_nine);
                    break;
                // -324 is question 10: Next is hidden and Submit shown, which is why
                // NextActionCallAfterDelay stops scheduling advances here.
                case -324:
                    CurrentQuestion = 10;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_tenth);
                    tvQuestionTitle.SetText(Resource.String.question_ten);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_ten, this));
                    imgSubmit.Visibility = ViewStates.Visible;
                    imgNext.Visibility = ViewStates.Gone;
                    tvQuestionMessage.SetText(Resource.String.reason_ten);
                    break;
                case -360:
                    CurrentQuestion = 1;
                    imgSlice.SetBackgroundResource(Resource.Drawable.oval_one);
                    tvQuestionTitle.SetText(Resource.String.question_one);
                    tvQuestionTitle.SetTextColor(HelperMethods.GetColorFromResourceId(Resource.Color.option_one, this));
                    imgPrev.Clickable = false;
                    imgPrev.Enabled = false;
                    imgPrev.SetBackgroundResource(Resource.Drawable.arrow_left_disabled);
                    tvQuestionMessage.SetText(Resource.String.reason_one);
                    break;
            }
            // The counter and the scroll reset run for every angle, including ones that match no
            // case.
            image_drawer.SetText(CurrentQuestion.ToString() + "/10", TextView.BufferType.Normal);
            this.tvQuestionMessage.ScrollTo(0, 0);
        }

        /// <summary>
        /// Callback for the dialog's second button (discard on the close dialog); it dismisses the
        /// stored incomplete-answers dialog if any and clears isFromClose, so a later OK does not
        /// finish the screen.
        /// </summary>
        public void OnDontSave()
        {
            alertDialog?.Dismiss();
            isFromClose = false;
        }

        /// <summary>
        /// Finishes the activity only when the close dialog was the source; for the
        /// incomplete-answers dialog isFromClose is false, so it only dismisses that dialog.
        /// </summary>
        public void OnContinueSave()
        {
            if (isFromClose)
            {
                this.Finish();
            }
            alertDialog?.Dismiss();
        }

        /// <summary>
        /// Opens AssessmnetInfoActivity on top of this screen, so the assessment state is kept for
        /// when the user comes back.
        /// </summary>
        void ShowInfoScreen()
        {
            Intent infoActivity = new Intent(this, typeof(AssessmnetInfoActivity));
            this.StartActivity(infoActivity);
        }


    }
}
