/*
 * Shows the about screen, and what it shows depends on AppSettings.CountryCode. OnInflateView
 * installs the layout and runs the base activity's setup, then IntViews looks up the views and
 * sets which ones are visible. For GB it shows the app's version name and the splash screen code.
 * For AU and NZ it shows an address string in its own view. For IL it puts that same address
 * string in the version view. For every other country it hides the details block and its divider
 * line.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Core.ViewModels.Settings;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using Android.Support.Design.Widget;
using Android.Text;
namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.App.ActivityAttribute(Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden, Theme = "@style/AppTheme.Base")]
    public class AboutIBDDiskActivity : BaseMvxAppCompatActivity<AboutIBDDiskViewModel>
    {
        #region Fields

        private RelativeLayout rlJobCodeDetails;
        private TextView tvVersion, infoText;
        private View line;
        private TextView tvAddress;
        #endregion
        protected override void OnInflateView(Bundle bundle, string title)
        {
            // The layout must be installed before IntViews runs, because FindViewById searches the
            // current content view and would return null for every id without it.
            SetContentView(Resource.Layout.activity_about_ibd_disc);

            base.OnInflateView(bundle, Resource.String.ibd_disc, false, "", false, false, true);
            IntViews();
        }
        private void IntViews()
        {
            rlJobCodeDetails = FindViewById<RelativeLayout>(Resource.Id.rlJobCodeDetails);
            tvVersion = FindViewById<TextView>(Resource.Id.tvVersion);
            infoText = FindViewById<TextView>(Resource.Id.infoText);
            line = FindViewById<View>(Resource.Id.line);
            tvAddress = FindViewById<TextView>(Resource.Id.tvAddress);
            // The address view starts hidden, so only the AU and NZ branch can make it visible.
            tvAddress.Visibility = ViewStates.Gone;

            // CountryCode must not be null here, because calling Equals on a null reference throws
            // NullReferenceException before any branch runs.
            if (AppSettings.CountryCode.Equals("GB"))
            {
                rlJobCodeDetails.Visibility = ViewStates.Visible;
                line.Visibility = ViewStates.Visible;
                // The text joins the versionno string, one space and the VersionName of this
                // package, read from PackageManager with no extra flags.
                tvVersion.Text = Resources.GetString(Resource.String.versionno) + " " + Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Application.Context.ApplicationContext.PackageName, 0).VersionName;
                infoText.Text = AppSettings.SplashScreenCode;
            }
            else if (AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ"))
            {
                rlJobCodeDetails.Visibility = ViewStates.Visible;
                line.Visibility = ViewStates.Visible;
                // For AU and NZ the code and version views are hidden, and the address view takes
                // their place inside the same details block.
                infoText.Visibility = ViewStates.Gone;
                tvVersion.Visibility = ViewStates.Gone;
                tvAddress.Text = Resources.GetString(Resource.String.abbvieaddress);
                tvAddress.Visibility = ViewStates.Visible;

            }
            else if (AppSettings.CountryCode.Equals("IL"))
            {
                rlJobCodeDetails.Visibility = ViewStates.Visible;
                line.Visibility = ViewStates.Visible;
                infoText.Visibility = ViewStates.Gone;
                tvAddress.Visibility = ViewStates.Gone;
                tvVersion.Text = Resources.GetString(Resource.String.abbvieaddress);
                tvVersion.Visibility = ViewStates.Visible;

            }
            else
            {
                // Any country other than GB, AU, NZ and IL hides the block and its divider and
                // clears both texts.
                rlJobCodeDetails.Visibility = ViewStates.Gone;
                line.Visibility = ViewStates.Gone;
                infoText.Text = "";
                tvVersion.Text = "";
            }
        }

        protected override void AttachBaseContext(Context @base)
        {
            // The base context passes through LocaleHelper.wrap before the activity attaches it,
            // so the resources this activity loads come from the wrapped context.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
