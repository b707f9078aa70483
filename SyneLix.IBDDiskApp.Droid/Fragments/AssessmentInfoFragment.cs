/*
 * Holds three support fragments that show helper information. AssessmentInfoFragment shows an
 * image, a title and a message, while HowToUseInfoFragment and HowToShareInfoFragment each show
 * only an image, each in its own layout. Each NewInstance stores its values in the Arguments
 * bundle. OnCreateView reads them back with fallbacks of empty strings and 0, inflates the layout,
 * looks up the views and fills them. An image id of 0 means no image, and the layout's own image
 * is left in place. Because the values live in Arguments, they survive when Android recreates the
 * fragment.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.Models;
using Android.Runtime;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    [Preserve(AllMembers = true)]
    public class AssessmentInfoFragment : Fragment
    {
        private View view;

        private ImageView imgInfo;
        private TextView tvTitle, tvMessage;

        public static AssessmentInfoFragment NewInstance(AssessmentHelperDataModel content)
        {
            var fragment = new AssessmentInfoFragment();
            var bundle = new Bundle();
            // content must be non-null. These keys must match the ones OnCreateView reads.
            bundle.PutInt("InfoImage", content.InfoImage);
            bundle.PutString("Title", content.selectedItemTitle);
            bundle.PutString("Content", content.selectedItemContent);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            OnActivityCreated(savedInstanceState);
            var title = string.Empty;
            var content = string.Empty;
            int InfoImage = 0;
            // Without arguments, title and content stay empty and no image is set.
            if (Arguments != null)
            {
                if (Arguments.ContainsKey("Title"))
                {
                    // A key that is present but holds null leaves the field as string.Empty, so
                    // TextView.Text never gets null.
                    if (Arguments.GetString("Title") != null)
                        title = Arguments.GetString("Title", "");
                }
                if (Arguments.ContainsKey("Content"))
                {
                    if (Arguments.GetString("Content") != null)
                        content = Arguments.GetString("Content", "");
                }
                if (Arguments.ContainsKey("InfoImage"))
                {
                    // A stored 0 is treated as no image and stays 0.
                    if (Arguments.GetInt("InfoImage") != 0)
                        InfoImage = Arguments.GetInt("InfoImage");
                }
            }
            // Inflating with a null parent means the root view's XML layout params are not applied
            // against the container.
            this.view = inflater.Inflate(Resource.Layout.fragment_assessment_helper_info, null);
            // GetView must run before PopulateValues, which dereferences the view fields it sets.
            GetView();
            PopulateValues(title, content, InfoImage);
            return view;
        }

        private void PopulateValues(string title, string content, int InfoImage)
        {
            if (InfoImage != 0)
                imgInfo.SetImageResource(InfoImage);
            tvTitle.Text = title;
            tvMessage.Text = content;
        }



        private void GetView()
        {
            imgInfo = view.FindViewById<ImageView>(Resource.Id.imgInfo);
            tvTitle = view.FindViewById<TextView>(Resource.Id.tvTitle);
            tvMessage = view.FindViewById<TextView>(Resource.Id.tvMessage);
        }
    }

    [Preserve(AllMembers = true)]
    public class HowToUseInfoFragment : Fragment
    {
        private View view;
        private ImageView imgInfo;

        /// <summary>
        /// content is a drawable resource id, which is later passed to SetImageResource.
        /// </summary>
        public static HowToUseInfoFragment NewInstance(int content)
        {
            var fragment = new HowToUseInfoFragment();
            var bundle = new Bundle();
            bundle.PutInt("InfoImage", content);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            OnActivityCreated(savedInstanceState);
            int InfoImage = 0;
            // Missing arguments, a missing key or a stored 0 all leave InfoImage at 0, so no image
            // is set.
            if (Arguments != null && Arguments.ContainsKey("InfoImage") && Arguments.GetInt("InfoImage") != 0)
                InfoImage = Arguments.GetInt("InfoImage");

            // The same null-parent inflation applies here, and GetView must run before
            // PopulateValues.
            this.view = inflater.Inflate(Resource.Layout.fragment_howtouse_helper_info, null);
            GetView();
            PopulateValues(InfoImage);
            return view;
        }

        private void PopulateValues(int InfoImage)
        {
            if (InfoImage != 0)
                imgInfo.SetImageResource(InfoImage);
        }



        private void GetView()
        {
            imgInfo = view.FindViewById<ImageView>(Resource.Id.imgInfo);
        }
    }

    [Preserve(AllMembers = true)]
    public class HowToShareInfoFragment : Fragment
    {
        private View view;
        private ImageView imgInfo;

        /// <summary>
        /// content is a drawable resource id, stored under the same "InfoImage" key that
        /// OnCreateView reads.
        /// </summary>
        public static HowToShareInfoFragment NewInstance(int content)
        {
            var fragment = new HowToShareInfoFragment();
            var bundle = new Bundle();
            bundle.PutInt("InfoImage", content);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            OnActivityCreated(savedInstanceState);
            int InfoImage = 0;
            // As in HowToUseInfoFragment, any absent or zero value leaves the layout's image
            // untouched.
            if (Arguments != null && Arguments.ContainsKey("InfoImage") && Arguments.GetInt("InfoImage") != 0)
                InfoImage = Arguments.GetInt("InfoImage");

            this.view = inflater.Inflate(Resource.Layout.fragment_howtoshare_helper_info, null);
            GetView();
            PopulateValues(InfoImage);
            return view;
        }

        private void PopulateValues(int InfoImage)
        {
            if (InfoImage != 0)
                imgInfo.SetImageResource(InfoImage);
        }



        private void GetView()
        {
            imgInfo = view.FindViewById<ImageView>(Resource.Id.imgInfo);
        }
    }
}
