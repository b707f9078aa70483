/*
 * Shows the privacy notice text under a top bar that carries the privacy title and a back button.
 */
using Android.Content;
using Android.OS;
using Android.Widget;
using SyneLix.IBDDiskApp.Core;
using SyneLix.IBDDiskApp.Droid.Activities.Base;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.App.Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden)]
    public class PrivacyNoticeActivity : BaseMvxAppCompatActivity<PrivacyNoticeViewModel>
    {
        #region Fields
        private TextView tvPrivacyNotice;
        #endregion

        protected override void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.privacynoticelayout);
            // This call comes after SetContentView so the base class can find the bar's views in
            // this layout.
            base.OnInflateView(bundle, Resource.String.privacy_notice, false, "", false, false, true);

            tvPrivacyNotice = FindViewById<TextView>(Resource.Id.tvPrivacyNotice);
            // The notice is a string resource read through the context that AttachBaseContext
            // wraps.
            tvPrivacyNotice.Text = Resources.GetString(Resource.String.privacy_notice_desc);
        }

        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
