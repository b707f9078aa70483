/*
 * Shows a web page in an in-app WebView, with the URL and title resource taken from the starting
 * intent. OnInflateView reads the extras, then LoadWebView either configures and loads the WebView
 * or, when offline, shows an error whose button finishes the activity. CustomWebViewClient drives
 * the loading overlay through ShowProgress and HideProgress and sends mailto links to an email
 * app. LayoutProgressBar is looked up in LoadWebView, so the overlay methods depend on it having
 * run.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.ViewModels;
using MvvmCross.Platform;
using System;
using SyneLix.IBDDiskApp.Droid.Activities.Base;

namespace SyneLix.IBDDiskApp.Droid
{
    [Preserve(AllMembers = true)]
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base", ScreenOrientation = ScreenOrientation.SensorPortrait,
     WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustResize)]
    public class WebViewActivity : BaseMvxAppCompatActivity<WebViewViewModel>, View.IOnClickListener
    {
        WebView _webView;
        string mURL;
        int mTitle;

        public RelativeLayout LayoutProgressBar;


        protected override void OnInflateView(Bundle bundle, string title)
        {
            // The content view must be set before LoadWebView looks up its views.
            SetContentView(Resource.Layout.GenericWebViewLayout);

            // Android returns null for a missing "url" extra, leaving mURL null.
            mURL = Intent.GetStringExtra("url");

            // The title resource id falls back to nearby_pb_stem_title when the intent has no
            // "Title" extra.
            mTitle = Intent.GetIntExtra("Title", Resource.String.nearby_pb_stem_title);

            base.OnInflateView(bundle, mTitle, false);
            LoadWebView();
        }

        void LoadWebView()
        {
            LayoutProgressBar = FindViewById<RelativeLayout>(Resource.Id.loadingFragmentLayout);
            // The overlay is shown at once and hidden by OnPageFinished; when offline it stays
            // visible behind the error message.
            LayoutProgressBar.Visibility = Android.Views.ViewStates.Visible;

            if (HelperMethods.IsConnected(this))
            {
                _webView = FindViewById<WebView>(Resource.Id.webview);
                // Turns on JavaScript, a wide viewport fitted to the screen, and pinch zoom
                // without on-screen zoom buttons.
                _webView.Settings.JavaScriptEnabled = true;
                _webView.Settings.SetPluginState(WebSettings.PluginState.On);
                _webView.Settings.UseWideViewPort = true;
                _webView.Settings.LoadWithOverviewMode = true;
                _webView.Settings.SetSupportZoom(true);
                _webView.Settings.BuiltInZoomControls = true;
                _webView.Settings.DisplayZoomControls = false;

                // The custom client keeps navigation inside this WebView and updates the overlay
                // as pages load.
                _webView.SetWebViewClient(new CustomWebViewClient(this));
                _webView.LoadUrl(mURL);
            }
            else
            {
                // When HelperMethods.IsConnected reports no connection, the WebView is never
                // loaded, and the message's button closes the activity.
                var messenger = Mvx.Resolve<IMessenger>();
                var localise = Mvx.Resolve<ILocalizeResources>();
                messenger.ShowMessage(
                    localise.GetResource("Error"),
                    Resources.GetString(Resource.String.no_internet_desc_1),
                    localise.GetResource("ErrorPositiveButton"), (sender, e) =>
                    {
                        Finish();
                    });
            }
        }
        //changes to loading page
        public class CustomWebViewClient : WebViewClient
        {
            /// <summary>
            /// Cast to WebViewActivity in the page callbacks, so the client must be built with one.
            /// </summary>
            private Activity _context;

            public CustomWebViewClient(Activity context)
            {
                _context = context;
            }

            #region WebViewClient
            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                // Shows the overlay each time a page starts loading.
                base.OnPageStarted(view, url, favicon);
                ((WebViewActivity)_context).ShowProgress();
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // A mailto link is parsed for its recipient and sent as an email intent through a
                // chooser; returning true stops the WebView from loading it. Other URLs get the
                // default handling.
                if (url.StartsWith("mailto:", StringComparison.Ordinal))
                {
                    var mail = Android.Net.MailTo.Parse(url);
                    var i = new Intent(Intent.ActionSend);
                    i.PutExtra(Intent.ExtraEmail, new string[] { mail.To });
                    i.SetType("message/rfc822");

                    _context.StartActivity(Intent.CreateChooser(i, "Send Mail..."));
                    return true;
                }
                else
                {
                    return base.ShouldOverrideUrlLoading(view, url);
                }
            }

			public override void OnPageFinished(WebView view, string url) {
				// Hides the overlay once the page has finished loading.
				base.OnPageFinished(view, url);
				((WebViewActivity)_context).HideProgress();
			}

            #endregion
        }

        public void ShowProgress()
        {
            LayoutProgressBar.Visibility = Android.Views.ViewStates.Visible;
        }

        public void HideProgress()
        {
            LayoutProgressBar.Visibility = Android.Views.ViewStates.Gone;
        }

        protected override void AttachBaseContext(Context @base)
        {
            // The base context is wrapped by LocaleHelper.wrap before it is attached, so this
            // activity's resources come from the wrapped context.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
