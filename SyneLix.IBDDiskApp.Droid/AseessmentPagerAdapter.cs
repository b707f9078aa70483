/*
 * Supplies one assessment info page for each list entry to a pager, and reverses the page order
 * for right-to-left languages. GetItem reads the language code from the default shared preferences
 * on every call.
 */
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using System.Collections.Generic;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.Models;
using Android.Runtime;
using SyneLix.IBDDiskApp.Droid.Fragments;

namespace SyneLix.IBDDiskApp.Droid
{
    [Preserve(AllMembers = true)]
    public class AseessmentPagerAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// Public page list; Count and GetItem index it directly.
        /// </summary>
        public List<AssessmentHelperDataModel> mListContent;
        Context mContext;
        public AseessmentPagerAdapter(FragmentManager fm, List<AssessmentHelperDataModel> content, Context context) : base(fm)
        {
            mListContent = content;
            mContext = context;
        }
        public override int Count
        {
            get { return mListContent.Count; }
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            var pref = PreferenceManager.GetDefaultSharedPreferences(mContext);
            var language = pref.GetString("language", "");
            // For "ar" or "he", page p shows entry Count-1-p; e.g. with 4 entries, page 0 shows
            // entry 3 and page 3 shows entry 0. Any other value, including the empty default,
            // keeps list order.
            if (language.Equals("ar") || (language.Equals("he")))
            {
                return AssessmentInfoFragment.NewInstance(mListContent[(mListContent.Count - 1) - position]);
            }
            else
            {
                return AssessmentInfoFragment.NewInstance(mListContent[position]);
            }
        }

    }
}
