/*
 * Shows a read-only dialog with one saved assessment: its date and time, its total score, and ten
 * per-area values, one per text view. NewInstance stores the assessment in a static field, and
 * OnCreateView looks up the views and then fills them from that field, so NewInstance must be
 * called before the dialog is shown. Tapping outside the dialog closes it.
 */
using System;

using Android.App;
using System.Timers;
using Android.Widget;
using Android.OS;
using SyneLix.IBDDiskApp.Data.Realm.Entities;
using Android.Preferences;
using SyneLix.IBDDiskApp.Core.Classes;
using MvvmCross.Droid.Support.V4;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using Android.Support.V4.App;
using Android.Views;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AssessmentScoreDialogFragment : MvxDialogFragment
    {
        TextView tvAssessmentDate, tvAssessmentScore, tvAbdominal, tvEnergy, tvRegulating, tvEmotions, tvInterpersonal, tvBodyImage, tvEducation, tvSexual, tvSleep, tvJoint;
        /// <summary>
        /// Static, so it is shared by every instance and holds whatever was passed to the most
        /// recent NewInstance call.
        /// </summary>
        static IAssessment AssessmentResult;
        public static AssessmentScoreDialogFragment NewInstance(IAssessment assessmentResult)
        {
            var frag = new AssessmentScoreDialogFragment();
            AssessmentResult = assessmentResult;
            return frag;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            this.Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.Layout_Fragment_Assessment_Score_Dialog, container, false);

            // Unlike the add-patient dialog, this one closes when the user taps outside it.
            this.Dialog.SetCanceledOnTouchOutside(true);

            InitDialog(view);
            // InitDialog has to run first, because LoadResult writes into the text views it looks
            // up.
            LoadResult();

            return view;
        }

        private void InitDialog(View view)
        {
            tvAssessmentDate = view.FindViewById<TextView>(Resource.Id.tvAssessmentDate);
            tvAssessmentScore = view.FindViewById<TextView>(Resource.Id.tvAssessmentScore);
            tvAbdominal = view.FindViewById<TextView>(Resource.Id.tvAbdominal);
            tvEnergy = view.FindViewById<TextView>(Resource.Id.tvEnergy);
            tvRegulating = view.FindViewById<TextView>(Resource.Id.tvRegulating);
            tvEmotions = view.FindViewById<TextView>(Resource.Id.tvEmotions);
            tvInterpersonal = view.FindViewById<TextView>(Resource.Id.tvInterpersonal);
            tvBodyImage = view.FindViewById<TextView>(Resource.Id.tvBodyImage);
            tvEducation = view.FindViewById<TextView>(Resource.Id.tvEducation);
            tvSexual = view.FindViewById<TextView>(Resource.Id.tvSexual);
            tvSleep = view.FindViewById<TextView>(Resource.Id.tvSleep);
            tvJoint = view.FindViewById<TextView>(Resource.Id.tvJoint);
        }

        private void LoadResult()
        {
            // When no assessment was given, the text views keep whatever their layout sets.
            if (AssessmentResult != null)
            {
                // GB, AU and NZ use a day-first date and every other country a month-first date;
                // both show 12-hour time with an AM/PM marker after a vertical bar.
                string dateFormat = AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ") ? "dd-MM-yyyy | hh:mm a" : "MM-dd-yyyy | hh:mm a";
                // The stored date is converted to local time before formatting, and the Replace
                // chain turns lower-case markers, with or without dots, into AM and PM: "02:30
                // p.m." becomes "02:30 PM".
                tvAssessmentDate.Text = HelperMethods.DisplayFormmatedDate(dateFormat, AssessmentResult.Assessment_Date.DateTime.ToLocalTime()).Replace("a.m.", "AM").Replace("p.m.", "PM").Replace("am", "AM").Replace("pm", "PM");
                // The total score is used as it is, while each area value below is turned into
                // text with ToString.
                tvAssessmentScore.Text = AssessmentResult.Assessment_Score;
                tvAbdominal.Text = AssessmentResult.Abdominal_pain.ToString();
                tvEnergy.Text = AssessmentResult.Energy.ToString();
                tvRegulating.Text = AssessmentResult.Regulating_Def.ToString();
                tvEmotions.Text = AssessmentResult.Emotions.ToString();
                tvInterpersonal.Text = AssessmentResult.Inter_Interation.ToString();
                tvBodyImage.Text = AssessmentResult.BodyImage.ToString();
                tvEducation.Text = AssessmentResult.Edu_work.ToString();
                tvSexual.Text = AssessmentResult.Sexual_Func.ToString();
                tvSleep.Text = AssessmentResult.Sleep.ToString();
                tvJoint.Text = AssessmentResult.JointPain.ToString();
            }
        }
    }
}
