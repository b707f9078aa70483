/*
 * Shows a full-screen, dialog-themed pager of three help cards about the assessment. Arrows step
 * forward and back and wrap around at either end, and a skip link closes the screen. OnCreate runs
 * four steps in order: it looks up the views, attaches click listeners, builds the card list
 * mContent, and then creates the pager adapter from that list. The order matters because
 * LoadViewPager does nothing when mContent is null or empty. Only the middle card's image depends
 * on the saved language and the country. For the "ar" and "he" languages, the indicator opens on
 * the last card.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.Models;
using SyneLix.IBDDiskApp.Droid;
using SyneLix.IBDDiskApp.Droid.Activities;
using SyneLix.IBDDiskApp.Droid.Adapters;
using SyneLix.IBDDiskApp.Droid.Helpers.CirclePageIndicator;
using Java.Lang;
using Android.Content.PM;


namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.App.ActivityAttribute(Label = "@string/app_name", WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden, Theme = "@style/MyThemeDialog")]
    public class AssessmnetInfoActivity : AppCompatActivity, View.IOnClickListener
    {
        private AseessmentPagerAdapter mAdapter;
        private ViewPager mPager;
        private PageIndicator mIndicator;
        private RelativeLayout imgRight, imgLeft;
        private TextView tvSkip;
        /// <summary>
        /// This is a public list of cards in the order the pager shows them. SetListValues replaces
        /// it with a new list that always holds exactly three entries.
        /// </summary>
        public System.Collections.Generic.List<AssessmentHelperDataModel> mContent;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Below API 26 the portrait lock is set from code. On API 26 and later no orientation
            // is requested, because the activity attribute declares none.
            if ((int)Android.OS.Build.VERSION.SdkInt < 26)
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait;
            }
            // RequestWindowFeature has to run before SetContentView, because Android throws if a
            // window feature is requested after content has been added.
            RequestWindowFeature(WindowFeatures.NoTitle);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.activity_info);

            GetView();
            HandleEvents();
            SetListValues();
            LoadViewPager();
        }

        private void GetView()
        {
            imgRight = FindViewById<RelativeLayout>(Resource.Id.imgRight);
            imgLeft = FindViewById<RelativeLayout>(Resource.Id.imgLeft);
            tvSkip = FindViewById<TextView>(Resource.Id.tvSkip);
            mPager = FindViewById<ViewPager>(Resource.Id.pager);
            mIndicator = FindViewById<CirclePageIndicator>(Resource.Id.indicator);
        }
        private void HandleEvents()
        {
            // This activity is the single listener for all three controls, and OnClick tells them
            // apart by view id.
            imgRight.SetOnClickListener(this);
            imgLeft.SetOnClickListener(this);
            tvSkip.SetOnClickListener(this);
        }

        private void LoadViewPager()
        {
            // This guard stops a pager from being built with no pages. Since SetListValues runs
            // first in OnCreate, the list holds three cards whenever this runs from there.
            if (mContent != null && mContent.Count > 0)
            {
                mAdapter = new AseessmentPagerAdapter(SupportFragmentManager, mContent, this);
                mPager.Adapter = mAdapter;
                mIndicator.SetViewPager(mPager);

                // The language preference defaults to an empty string, so a missing key behaves
                // like any language other than "ar" or "he".
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                var language = prefs.GetString("language", "");
                if (language.Equals("ar") || language.Equals("he"))
                {
                    // With three cards this selects index 2, which is the last card.
                    mIndicator.SetCurrentItem(mContent.Count - 1);
                }
            }
        }

        private void SetListValues()
        {
            mContent = new System.Collections.Generic.List<AssessmentHelperDataModel>();

            // The first card is the same for every language and country.
            AssessmentHelperDataModel item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.Assessment, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_1_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_1_b) };
            mContent.Add(item);



            var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            var language = prefs.GetString("language", "");
            // Builds a key such as "fr-BE" from language "fr" and country "BE". If no language is
            // saved, the key becomes "-BE", which matches no branch and falls to the default
            // Progress image.
            var code = language + "-" + Core.Classes.AppSettings.CountryCode;

            // Each branch changes only the image. The title and body of the middle card always
            // come from the 6_3 strings.
            if (code.Equals("fr-BE"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.HelperCardTopBEFR, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else if (code.Equals("nl-BE"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.dutchProgress, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }

            else if (code.Equals("fr-CA"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.Progress_CA, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else if (code.Equals("ar-MA"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.Progress_AR_MA, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else if (code.Equals("fr-MA"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.Progress_FR_MA, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else if (code.Equals("sk-SK"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.HelperCardTopSKSLOVENCINA, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else if (code.Equals("pl-PL"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.HelperCardTopPLPOLSKI, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else if (code.Equals("cs-CZ"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.HelperCardTopCESKY, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else if (code.Equals("ja-JP"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.Progress_JP, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else if (code.Equals("he-IL"))
            {
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.Progress_IS, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }
            else
            {
                // Any pair not listed above, such as "en-GB" or "de-BE", uses the generic Progress
                // image.
                item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.Progress, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_3_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_3_b) };
                mContent.Add(item);
            }


            // The finish card comes last, so every locale ends with the same three-card sequence:
            // intro, progress, finish.
            item = new AssessmentHelperDataModel() { InfoImage = Resource.Drawable.Finish, selectedItemTitle = Resources.GetString(Resource.String.instraction_content_6_2_a), selectedItemContent = Resources.GetString(Resource.String.instraction_content_6_2_b) };
            mContent.Add(item);
        }

        protected override void AttachBaseContext(Context @base)
        {
            // The base context passes through LocaleHelper.wrap before it is attached, so this
            // activity's resources come from the wrapped context.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }

        /// <summary>
        /// A click on any other view id falls through the switch and does nothing.
        /// </summary>
        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.imgRight:
                    NextPage();
                    break;
                case Resource.Id.imgLeft:
                    PreviousPage();
                    break;
                case Resource.Id.tvSkip:
                    // Skip closes the activity at once, from whichever card is showing.
                    Finish();
                    break;
            }
        }
        private void NextPage()
        {
            // Steps forward with wrap-around. With three cards, from index 2 the next index is 3,
            // which reaches the count and becomes 0.
            int currentItem = mPager.CurrentItem;
            int maxItems = (mPager.Adapter.Count);
            int nextitem = currentItem + 1;

            if (nextitem >= maxItems)
            {
                nextitem = 0;
            }

            // The true argument animates the scroll to the chosen page.
            mPager.SetCurrentItem(nextitem, true);
        }
        private void PreviousPage()
        {
            // Steps backward with wrap-around. From index 0 the previous index is -1, which
            // becomes the count minus one, so 2 for three cards.
            int currentItem = mPager.CurrentItem;
            int maxItems = (mPager.Adapter.Count);
            int previousitem = currentItem - 1;

            if (previousitem < 0)
            {
                previousitem = (maxItems - 1);
            }

            mPager.SetCurrentItem(previousitem, true);
        }
    }
}
