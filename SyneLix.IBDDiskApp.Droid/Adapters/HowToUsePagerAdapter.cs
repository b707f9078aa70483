/*
 * Supplies a view pager with one HowToUseInfoFragment per entry of the content array. Each page
 * request reads the "language" preference, and for "ar" or "he", both right-to-left languages, the
 * pages are served in reverse order.
 */
using System;
using Android.Content;
using Android.Preferences;
using Android.Support.V4.App;
using SyneLix.IBDDiskApp.Droid.Fragments;

namespace SyneLix.IBDDiskApp.Droid.Adapters
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class HowToUsePagerAdapter : FragmentPagerAdapter
    {
        public int[] mContent;
        Android.Content.Context mContext;
        /// <summary>
        /// The content array and context are kept for the adapter's lifetime; the array length
        /// becomes Count and each entry is passed to a fragment.
        /// </summary>
        public HowToUsePagerAdapter(FragmentManager fm, int[] content, Context context) : base(fm)
        {
            mContent = content;
            mContext = context;
        }

        public override int Count
        {
            get
            {
                return mContent.Length;
            }
        }

        public override Fragment GetItem(int position)
        {
            var pref = PreferenceManager.GetDefaultSharedPreferences(mContext);
            string preferredLanguage = pref.GetString("language", "");
            // With 4 entries, position 0 maps to index 3 and position 3 to index 0; any other
            // language value, including the "" default, keeps the array order.
            if (preferredLanguage.Equals("ar") || preferredLanguage.Equals("he")) { return HowToUseInfoFragment.NewInstance(mContent[mContent.Length - 1 - position]); }
            return HowToUseInfoFragment.NewInstance(mContent[position]);
        }
    }
}
