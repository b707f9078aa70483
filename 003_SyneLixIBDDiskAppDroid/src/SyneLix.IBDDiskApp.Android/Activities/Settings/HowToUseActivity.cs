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
        public int[] mHCPContent = new int[]
         {
             2130837680, 2130837704, 2130837740, 2130837692
         };

        public int[] mHCPContent_AU_NZ= new int[]
        {
                2130837682, 2130837706, 2130837742, 2130837694
        };
         public int[] mHCPContent_AR_MA = new int[]
         {
                 2130837681, Resource.Drawable.HelperCardCenter1CARAB, Resource.Drawable.helper_card_center2CARAB, 2130837693
         };

         public int[] mHCPContentFR = new int[]
         {
                 2130837684, Resource.Drawable.HelperCardCenter1CA, Resource.Drawable.helper_card_center2CA, 2130837696
         };

         public int[] mHCPContentSK = new int[]
         {
                 2130837691, Resource.Drawable.HelperCardCenter1SK, Resource.Drawable.helper_card_center2SK, 2130837703
         };

         public int[] mHCPContentNL = new int[]
         {
                 2130837689, Resource.Drawable.HelperCardCenter1BENL, Resource.Drawable.helper_card_center2BENL, 2130837701
         };

         public int[] mHCPContentPL = new int[]
         {
                 2130837690, Resource.Drawable.HelperCardCenter1PLP, Resource.Drawable.helper_card_center2PLP, 2130837702
             };
         public int[] mHCPContentCZ = new int[]
         {
                 2130837683, Resource.Drawable.HelperCardCenter1CZ, Resource.Drawable.helper_card_center2CZ, 2130837695
         };

         public int[] mHCPContentIL = new int[]
         {
                 2130837687, Resource.Drawable.HelperCardCenter1EN, Resource.Drawable.helper_card_center2EN, 2130837699
         };

         public int[] mHCPContentFR_CA = new int[]
         {
                 2130837685, Resource.Drawable.HelperCardCenter1CAFR, Resource.Drawable.helper_card_center2CAFR, 2130837697
             };

         public int[] mHCPContentFR_MA = new int[]
         {
                 2130837686, Resource.Drawable.HelperCardCenter1MAFRANCAIS, Resource.Drawable.helper_card_center2MAFRANCAIS, 2130837698
             };

         public int[] mHCPContentJE_JP = new int[]
         {
                 2130837688, Resource.Drawable.HelperCardCenter1JP, Resource.Drawable.helper_card_center2JP, 2130837700
         };

         public int[] mHCPMessage = new int[]
         {
                 Resource.String.instraction_content_1_2,
                 2131362050,
                 2131362051,
                 2131362052
         };

        public int[] mPatientContent = new int[]
        {
                2130837827, Resource.Drawable.card1 ,Resource.Drawable.card2, Resource.Drawable.card3,2130837851
        };

        public int[] mPatientContentAU_NZ = new int[]
        {
                2130837827, 2130837866 , 2130837892, 2130837840,2130837853
        };

        public int[] mPatientContent_AR_MA = new int[]
       {
                2130837828, Resource.Drawable.card1_arab ,Resource.Drawable.card2_arab, Resource.Drawable.card3_arab,2130837852
       };

        public int[] mPatientContentUK = new int[]
     {
                2130837827, 2130837876, 2130837902, 2130837850, Resource.Drawable.HelperCardBottomUK
     };

        public int[] mPatientContentFR = new int[]
     {
                2130837830,Resource.Drawable.card1CA, Resource.Drawable.card2CA, Resource.Drawable.card3CA, 2130837855
     };

        public int[] mPatientContentFR_CA = new int[]
{
                2130837831, Resource.Drawable.card1CAFR, Resource.Drawable.card2CAFR, Resource.Drawable.card3CAFR, 2130837856
};

        public int[] mPatientContentFR_MA = new int[]
{
                2130837832, Resource.Drawable.card1MAFRANCAIS, Resource.Drawable.card2MAFRANCAIS, Resource.Drawable.card3MAFRANCAIS, 2130837857
};

        public int[] mPatientContentJE_JP = new int[]
{
                2130837834, Resource.Drawable.card1JP, Resource.Drawable.card2JP, Resource.Drawable.card3JP, 2130837859
};

        public int[] mPatientContentNL = new int[]
{
                2130837835, Resource.Drawable.card1BENL, Resource.Drawable.card2BENL, Resource.Drawable.card3BENL, 2130837860
};

        public int[] mPatientContentSK = new int[]
{
                2130837837, Resource.Drawable.card1SK, Resource.Drawable.card2SK, Resource.Drawable.card3SK, 2130837862
};

        public int[] mPatientContentPL = new int[]
{
                2130837836, Resource.Drawable.card1PLP, Resource.Drawable.card2PLP, Resource.Drawable.card3PLP, 2130837861
};

        public int[] mPatientContentCZ = new int[]
{
                2130837829, Resource.Drawable.card1CZ, Resource.Drawable.card2CZ, Resource.Drawable.card3CZ, 2130837854
};

        public int[] mPatientContentIL = new int[]
{
                2130837833, Resource.Drawable.card1EN, Resource.Drawable.card2EN, Resource.Drawable.card3EN, 2130837858
};
        public int[] mPatientMessage = new int[]
     {
                Resource.String.instraction_content_1_2,
                2131362050,
                2131362051,
                2131362052,
                Resource.String.instraction_content_2_6
     };


        #endregion
        protected override void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.activity_how_to_use);
            base.OnInflateView(bundle, Resource.String.how_to_use, false, "", false, false, true);
            GetView();
            LoadViewPager();
        }

        void GetView()
        {

            mPager = FindViewById<ViewPager>(Resource.Id.pager);
            mIndicator = FindViewById<CirclePageIndicator>(Resource.Id.indicator);
            tvMessage = FindViewById<TextView>(Resource.Id.tvMessage);

            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                tvMessage.BreakStrategy = Android.Text.BreakStrategy.Simple;
            }
        }

        private void LoadViewPager()
        {
            if (Core.Classes.AppSettings.UserType == "HCP")
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                var language = prefs.GetString("language", "");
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
                mIndicator.SetOnPageChangeListener(this);
                tvMessage.Text = Resources.GetString(mHCPMessage[0]);
                if (language.Equals("ar")||(language.Equals("he")))
                {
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
                    mIndicator.SetCurrentItem(mPatientContent_AR_MA.Length - 1);
                }
            }
        }

        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {

        }

        public void OnPageSelected(int position)
        {
            var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            var language = prefs.GetString("language", "");

            if (Core.Classes.AppSettings.UserType == "HCP")
            {

                if (language.Equals("ar") || (language.Equals("he")))
                {
                    tvMessage.Text = Resources.GetString(mHCPMessage[mHCPMessage.Length - 1 - position]);
                }
                else
                {
                    tvMessage.Text = Resources.GetString(mHCPMessage[position]);
                }

            }
            else
            {
                if (language.Equals("ar") || (language.Equals("he")))
                {
                    tvMessage.Text = Resources.GetString(mPatientMessage[mPatientMessage.Length - 1 - position]);
                }
                else
                {
                    tvMessage.Text = Resources.GetString(mPatientMessage[position]);
                }
            }
        }
    }
}
