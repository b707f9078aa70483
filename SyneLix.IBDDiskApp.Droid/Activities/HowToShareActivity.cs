/*
 * Shows the sharing guide as swipeable image pages with a caption below: four pages for HCP users
 * and three for everyone else. OnInflateView sets the layout, lets the base class set up a top bar
 * with a back button, finds the views and fills the pager. OnPageSelected keeps the caption in
 * step with the page and mirrors the index for Arabic or Hebrew.
 */
using Android.OS;
using Android.Support.V4.View;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.ViewModels.Settings;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using SyneLix.IBDDiskApp.Droid.Adapters;
using SyneLix.IBDDiskApp.Droid.Helpers.CirclePageIndicator;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.App.Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden)]
    public class HowToShareActivity : BaseMvxAppCompatActivity<HowToShareViewModel>, ViewPager.IOnPageChangeListener
    {
        #region Fields
        private TextView tvMessage;
        private HowToSharePagerAdapter mAdapter;
        private ViewPager mPager;
        private PageIndicator mIndicator;
        /// <summary>
        /// Points at one of the two message arrays once LoadViewPager has run.
        /// </summary>
        private int[] mMessage;

        /// <summary>
        /// Image pages and captions are paired by index, so each content array must be as long as
        /// its message array (four and four here, three and three for patients).
        /// </summary>
        public int[] mHCPContent = new int[]
        {
            Resource.Drawable.hcp_share_info1, Resource.Drawable.share_info2, Resource.Drawable.share_info3, Resource.Drawable.hcp_share_info4
        };

        public int[] mHCPMessage = new int[]
        {
            Resource.String.HowToShareInfo1,
            Resource.String.HowToShareInfo2,
            Resource.String.HowToShareInfo3,
            Resource.String.HowToShareInfo4
        };

        public int[] mPatientContent = new int[]
        {
            Resource.Drawable.p_share_info1, Resource.Drawable.share_info2, Resource.Drawable.share_info3
        };

        public int[] mPatientMessage = new int[]
        {
            Resource.String.HowToShareInfo1,
            Resource.String.HowToShareInfo2,
            Resource.String.HowToShareInfo3
        };
        #endregion

        protected override void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.HowToShareLayout);
            // This call must follow SetContentView, because the base looks up the title and back
            // views in the content view and skips any it cannot find.
            base.OnInflateView(bundle, Resource.String.HowToShare, false, "", false, false, true);
            GetView();
            LoadViewPager();
        }

        void GetView()
        {
            mPager = FindViewById<ViewPager>(Resource.Id.pager);
            mIndicator = FindViewById<CirclePageIndicator>(Resource.Id.indicator);
            tvMessage = FindViewById<TextView>(Resource.Id.tvMessage);
        }

        private void LoadViewPager()
        {
            // Uses the same literal as AppConstants.TypeUserHCP; any other user type, null
            // included, gets the patient pages.
            if (Core.Classes.AppSettings.UserType == "HCP")
            {
                mAdapter = new HowToSharePagerAdapter(SupportFragmentManager, mHCPContent, this);
                mMessage = mHCPMessage;
            }
            else
            {
                mAdapter = new HowToSharePagerAdapter(SupportFragmentManager, mPatientContent, this);
                mMessage = mPatientMessage;
            }
            mPager.Adapter = mAdapter;
            mIndicator.SetViewPager(mPager);
            mIndicator.SetOnPageChangeListener(this);
            tvMessage.Text = Resources.GetString(mMessage[0]);

            // the adapter shows the pages in reverse order for right-to-left languages.
            if (IsRightToLeft())
            {
                // Opens on the last index, which the reversed adapter shows as the first page;
                // with four pages the pager starts at 3.
                mIndicator.SetCurrentItem(mMessage.Length - 1);
            }
        }

        bool IsRightToLeft()
        {
            var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            // A missing preference gives an empty string, which counts as left-to-right.
            var language = prefs.GetString("language", "");
            return language.Equals("ar") || language.Equals("he");
        }

        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }

        /// <summary>
        /// The listener interface requires this method; it has nothing to do here.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageSelected(int position)
        {
            if (IsRightToLeft())
            {
                // Mirrors the index to match the reversed pages; with four pages, position 3 shows
                // message 0 and position 0 shows message 3.
                tvMessage.Text = Resources.GetString(mMessage[mMessage.Length - 1 - position]);
            }
            else
            {
                tvMessage.Text = Resources.GetString(mMessage[position]);
            }
        }
    }
}
