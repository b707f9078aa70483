/*
 * Shows a how-to-use pager of image cards, with a caption below that follows the selected page.
 * There are two sets of cards: users whose UserType is "HCP" get four pages, and all other users
 * get five. Each set has one image array per supported language-country pair plus a default, and
 * all arrays in a set share one message array, so captions line up with pages by index.
 * OnInflateView installs the layout and looks up the views. LoadViewPager then picks the image
 * array from the saved language and AppSettings.CountryCode and wires up the adapter, the
 * indicator and the page listener. After that, OnPageSelected rewrites the caption for each page,
 * reading the message array backwards for "ar" and "he".
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Droid.Adapters;
using Android.Support.V4.View;
using SyneLix.IBDDiskApp.Droid.Helpers.CirclePageIndicator;
using SyneLix.IBDDiskApp.Core.ViewModels.Settings;
using SyneLix.IBDDiskApp.Droid.Activities.Base;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.App.Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden)]

    public class HowToUseActivity : BaseMvxAppCompatActivity<HowToUseViewModel>, ViewPager.IOnPageChangeListener
    {
        #region Fields

        private Android.Widget.TextView tvMessage;
        private HowToUsePagerAdapter mAdapter;
        private ViewPager mPager;
        private PageIndicator mIndicator;
        /// <summary>
        /// Default HCP image cards. Every HCP array holds four drawable ids in the same order as
        /// mHCPMessage, so image n pairs with caption n.
        /// </summary>
        public int[] mHCPContent = new int[]
         {
             Resource.Drawable.hcp_assessment_info, Resource.Drawable.hcp_result_info, Resource.Drawable.hcp_trend_info, Resource.Drawable.hcp_compare_info
         };

        /// <summary>
        /// Used only for the "en-AU" and "en-NZ" keys. Other languages in those countries get the
        /// default HCP set.
        /// </summary>
        public int[] mHCPContent_AU_NZ= new int[]
        {
                Resource.Drawable.hcp_assessment_info_AU_NZ, Resource.Drawable.hcp_result_info_AU_NZ, Resource.Drawable.hcp_trend_info_AU_NZ, Resource.Drawable.hcp_compare_info_AU_NZ
        };
         /// <summary>
         /// Besides supplying the pages for "ar-MA", this array's length of four sets the starting
         /// page for "ar" and "he" HCP users in LoadViewPager.
         /// </summary>
         public int[] mHCPContent_AR_MA = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_AR_MA, Resource.Drawable.HelperCardCenter1CARAB, Resource.Drawable.helper_card_center2CARAB, Resource.Drawable.hcp_compare_info_AR_MA
         };

         /// <summary>
         /// Chosen for the "fr-BE" key. The "fr-CA" and "fr-MA" keys have their own arrays below.
         /// </summary>
         public int[] mHCPContentFR = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_FR, Resource.Drawable.HelperCardCenter1CA, Resource.Drawable.helper_card_center2CA, Resource.Drawable.hcp_compare_info_FR
         };

         public int[] mHCPContentSK = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_SK, Resource.Drawable.HelperCardCenter1SK, Resource.Drawable.helper_card_center2SK, Resource.Drawable.hcp_compare_info_SK
         };

         public int[] mHCPContentNL = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_NL, Resource.Drawable.HelperCardCenter1BENL, Resource.Drawable.helper_card_center2BENL, Resource.Drawable.hcp_compare_info_NL
         };

         public int[] mHCPContentPL = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_PL, Resource.Drawable.HelperCardCenter1PLP, Resource.Drawable.helper_card_center2PLP, Resource.Drawable.hcp_compare_info_PL
             };
         public int[] mHCPContentCZ = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_CZ, Resource.Drawable.HelperCardCenter1CZ, Resource.Drawable.helper_card_center2CZ, Resource.Drawable.hcp_compare_info_CZ
         };

         /// <summary>
         /// Chosen for the "he-IL" key.
         /// </summary>
         public int[] mHCPContentIL = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_IL, Resource.Drawable.HelperCardCenter1EN, Resource.Drawable.helper_card_center2EN, Resource.Drawable.hcp_compare_info_IL
         };

         public int[] mHCPContentFR_CA = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_FR_CA, Resource.Drawable.HelperCardCenter1CAFR, Resource.Drawable.helper_card_center2CAFR, Resource.Drawable.hcp_compare_info_FR_CA
             };

         public int[] mHCPContentFR_MA = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_FR_MA, Resource.Drawable.HelperCardCenter1MAFRANCAIS, Resource.Drawable.helper_card_center2MAFRANCAIS, Resource.Drawable.hcp_compare_info_FR_MA
             };

         /// <summary>
         /// Chosen for the "ja-JP" key.
         /// </summary>
         public int[] mHCPContentJE_JP = new int[]
         {
                 Resource.Drawable.hcp_assessment_info_JE_JP, Resource.Drawable.HelperCardCenter1JP, Resource.Drawable.helper_card_center2JP, Resource.Drawable.hcp_compare_info_JE_JP
         };

         /// <summary>
         /// Captions for the four HCP pages. Its length must stay equal to that of every HCP image
         /// array, because OnPageSelected indexes it with the page position, directly or mirrored.
         /// </summary>
         public int[] mHCPMessage = new int[]
         {
                 Resource.String.instraction_content_1_2,
                 Resource.String.HowToUseAssessmentResultInfo,
                 Resource.String.HowToUseTrendInfo,
                 Resource.String.HowToUseComparisonInfo
         };

        /// <summary>
        /// Default patient set of five images. Every patient array keeps five entries so they match
        /// mPatientMessage.
        /// </summary>
        public int[] mPatientContent = new int[]
        {
                Resource.Drawable.p_assessment_info, Resource.Drawable.card1 ,Resource.Drawable.card2, Resource.Drawable.card3,Resource.Drawable.p_reminder_info
        };

        public int[] mPatientContentAU_NZ = new int[]
        {
                Resource.Drawable.p_assessment_info, Resource.Drawable.p_result_info_AU_NZ , Resource.Drawable.p_trend_info_AU_NZ, Resource.Drawable.p_compare_info_AU_NZ,Resource.Drawable.p_reminder_info_AU_NZ
        };

        /// <summary>
        /// Besides supplying the pages for "ar-MA", this array's length of five gives start index 4
        /// for "ar" and "he" patients in LoadViewPager.
        /// </summary>
        public int[] mPatientContent_AR_MA = new int[]
       {
                Resource.Drawable.p_assessment_info_AR_MA, Resource.Drawable.card1_arab ,Resource.Drawable.card2_arab, Resource.Drawable.card3_arab,Resource.Drawable.p_reminder_info_AR_MA
       };

        /// <summary>
        /// Chosen for a GB user whose language-country pair matched none of the explicit patient
        /// cases, for example "en-GB".
        /// </summary>
        public int[] mPatientContentUK = new int[]
     {
                Resource.Drawable.p_assessment_info, Resource.Drawable.p_result_info_UK, Resource.Drawable.p_trend_info_UK, Resource.Drawable.p_compare_info_UK, Resource.Drawable.HelperCardBottomUK
     };

        public int[] mPatientContentFR = new int[]
     {
                Resource.Drawable.p_assessment_info_FR,Resource.Drawable.card1CA, Resource.Drawable.card2CA, Resource.Drawable.card3CA, Resource.Drawable.p_reminder_info_FR
     };

        public int[] mPatientContentFR_CA = new int[]
{
                Resource.Drawable.p_assessment_info_FR_CA, Resource.Drawable.card1CAFR, Resource.Drawable.card2CAFR, Resource.Drawable.card3CAFR, Resource.Drawable.p_reminder_info_FR_CA
};

        public int[] mPatientContentFR_MA = new int[]
{
                Resource.Drawable.p_assessment_info_FR_MA, Resource.Drawable.card1MAFRANCAIS, Resource.Drawable.card2MAFRANCAIS, Resource.Drawable.card3MAFRANCAIS, Resource.Drawable.p_reminder_info_FR_MA
};

        public int[] mPatientContentJE_JP = new int[]
{
                Resource.Drawable.p_assessment_info_JE_JP, Resource.Drawable.card1JP, Resource.Drawable.card2JP, Resource.Drawable.card3JP, Resource.Drawable.p_reminder_info_JE_JP
};

        public int[] mPatientContentNL = new int[]
{
                Resource.Drawable.p_assessment_info_NL, Resource.Drawable.card1BENL, Resource.Drawable.card2BENL, Resource.Drawable.card3BENL, Resource.Drawable.p_reminder_info_NL
};

        public int[] mPatientContentSK = new int[]
{
                Resource.Drawable.p_assessment_info_SK, Resource.Drawable.card1SK, Resource.Drawable.card2SK, Resource.Drawable.card3SK, Resource.Drawable.p_reminder_info_SK
};

        public int[] mPatientContentPL = new int[]
{
                Resource.Drawable.p_assessment_info_PL, Resource.Drawable.card1PLP, Resource.Drawable.card2PLP, Resource.Drawable.card3PLP, Resource.Drawable.p_reminder_info_PL
};

        public int[] mPatientContentCZ = new int[]
{
                Resource.Drawable.p_assessment_info_CZ, Resource.Drawable.card1CZ, Resource.Drawable.card2CZ, Resource.Drawable.card3CZ, Resource.Drawable.p_reminder_info_CZ
};

        public int[] mPatientContentIL = new int[]
{
                Resource.Drawable.p_assessment_info_IL, Resource.Drawable.card1EN, Resource.Drawable.card2EN, Resource.Drawable.card3EN, Resource.Drawable.p_reminder_info_IL
};
        /// <summary>
        /// Captions for the five patient pages, indexed by page position in the same way as
        /// mHCPMessage.
        /// </summary>
        public int[] mPatientMessage = new int[]
     {
                Resource.String.instraction_content_1_2,
                Resource.String.HowToUseAssessmentResultInfo,
                Resource.String.HowToUseTrendInfo,
                Resource.String.HowToUseComparisonInfo,
                Resource.String.instraction_content_2_6
     };


        #endregion
        protected override void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.activity_how_to_use);
            // The layout must be installed before GetView runs, because FindViewById looks inside
            // the current content view.
            base.OnInflateView(bundle, Resource.String.how_to_use, false, "", false, false, true);
            GetView();
            LoadViewPager();
        }

        void GetView()
        {

            mPager = FindViewById<ViewPager>(Resource.Id.pager);
            mIndicator = FindViewById<CirclePageIndicator>(Resource.Id.indicator);
            tvMessage = FindViewById<TextView>(Resource.Id.tvMessage);

            // BreakStrategy exists only from API 23, so older devices keep their default line
            // breaking for the caption.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                tvMessage.BreakStrategy = Android.Text.BreakStrategy.Simple;
            }
        }

        private void LoadViewPager()
        {
            // Any UserType other than exactly "HCP", including null, takes the patient branch
            // below.
            if (Core.Classes.AppSettings.UserType == "HCP")
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                var language = prefs.GetString("language", "");
                // Builds a key such as "fr-CA" from language "fr" and country "CA". A missing
                // language preference gives "-CA", which falls through to the default set.
                var code = language + "-" + Core.Classes.AppSettings.CountryCode;
                if (!code.Equals(""))
                {
                    if (code.Equals("fr-BE"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentFR, this);
                    }
                    else if (code.Equals("nl-BE"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentNL, this);
                    }
                    else if (code.Equals("fr-CA"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentFR_CA, this);
                    }
                    else if (code.Equals("ar-MA"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContent_AR_MA, this);
                    }
                    else if (code.Equals("fr-MA"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentFR_MA, this);
                    }
                    else if (code.Equals("sk-SK"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentSK, this);
                    }
                    else if (code.Equals("pl-PL"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentPL, this);
                    }
                    else if (code.Equals("cs-CZ"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentCZ, this);
                    }
                    else if (code.Equals("en-AU") || code.Equals("en-NZ"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContent_AU_NZ, this);
                    }
                    else if (code.Equals("ja-JP"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentJE_JP, this);
                    }
                    else if (code.Equals("he-IL"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContentIL, this);
                    }
                    else
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContent, this);
                    }
                }
                else
                {
                    mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mHCPContent, this);
                }
                mPager.Adapter = mAdapter;
                mIndicator.SetViewPager(mPager);
                // Registering this activity on the indicator lets OnPageSelected update the
                // caption whenever the page changes.
                mIndicator.SetOnPageChangeListener(this);
                // The caption starts at message 0 regardless of language.
                tvMessage.Text = Resources.GetString(mHCPMessage[0]);
                if (language.Equals("ar")||(language.Equals("he")))
                {
                    // The AR_MA set's length minus one is 3, the last HCP page. Every HCP array
                    // has four entries, so this is the last page whichever array was chosen. For
                    // "ar" and "he", OnPageSelected maps position 3 back to message 0, which
                    // matches the caption set just above.
                    mIndicator.SetCurrentItem(mHCPContent_AR_MA.Length - 1);
                }
            }
            else
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                var language = prefs.GetString("language", "");
                var code = language + "-" + Core.Classes.AppSettings.CountryCode;
                if (!code.Equals(""))
                {
                    if (code.Equals("fr-BE"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentFR, this);
                    }
                    else if (code.Equals("nl-BE"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentNL, this);
                    }
                    else if (code.Equals("fr-CA"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentFR_CA, this);
                    }
                    else if (code.Equals("ar-MA"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContent_AR_MA, this);
                    }
                    else if (code.Equals("fr-MA"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentFR_MA, this);
                    }
                    else if (code.Equals("sk-SK"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentSK, this);
                    }
                    else if (code.Equals("pl-PL"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentPL, this);
                    }
                    else if (code.Equals("cs-CZ"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentCZ, this);
                    }
                    else if (code.Equals("en-AU") || code.Equals("en-NZ"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentAU_NZ, this);
                    }
                    else if (code.Equals("ja-JP"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentJE_JP, this);
                    }

                    else if (code.Equals("he-IL"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentIL, this);
                    }

                    else if(Core.Classes.AppSettings.CountryCode.Equals("GB"))
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentUK, this);
                    }
                    else
                    {
                        mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContent, this);
                    }
                }
                else if(Core.Classes.AppSettings.CountryCode.Equals("GB"))
                {
                    mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContentUK, this);
                }
                else
                {
                    mAdapter = new HowToUsePagerAdapter(SupportFragmentManager, mPatientContent, this);
                }
                mPager.Adapter = mAdapter;
                mIndicator.SetViewPager(mPager);
                mIndicator.SetOnPageChangeListener(this);
                tvMessage.Text = Resources.GetString(mPatientMessage[0]);
                if (language.Equals("ar") || (language.Equals("he")))
                {
                    // Selects index 4, the last of the five patient pages. Every patient array has
                    // five entries, so this holds for any array that was chosen.
                    mIndicator.SetCurrentItem(mPatientContent_AR_MA.Length - 1);
                }
            }
        }

        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }

        /// <summary>
        /// Required by ViewPager.IOnPageChangeListener. The scroll state is not used.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
        }

        /// <summary>
        /// Also required by the listener interface. Scroll offsets are ignored, and only page
        /// selection changes the caption.
        /// </summary>
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {

        }

        public void OnPageSelected(int position)
        {
            // The language is read again on each page change, so the mirroring follows the current
            // preference.
            var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            var language = prefs.GetString("language", "");

            if (Core.Classes.AppSettings.UserType == "HCP")
            {

                if (language.Equals("ar") || (language.Equals("he")))
                {
                    // Mirrored lookup for "ar" and "he". With four HCP messages, position 0 reads
                    // index 3 and position 3 reads index 0.
                    tvMessage.Text = Resources.GetString(mHCPMessage[mHCPMessage.Length - 1 - position]);
                }
                else
                {
                    // The position indexes the captions directly, so it must stay below four. That
                    // holds while every HCP image array has four entries.
                    tvMessage.Text = Resources.GetString(mHCPMessage[position]);
                }

            }
            else
            {
                if (language.Equals("ar") || (language.Equals("he")))
                {
                    // With five messages, position 1 reads index 5 - 1 - 1 = 3, which is the
                    // HowToUseComparisonInfo caption.
                    tvMessage.Text = Resources.GetString(mPatientMessage[mPatientMessage.Length - 1 - position]);
                }
                else
                {
                    // The direct lookup relies on every patient image array having the same five
                    // entries as mPatientMessage.
                    tvMessage.Text = Resources.GetString(mPatientMessage[position]);
                }
            }
        }
    }
}
