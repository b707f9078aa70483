/*
 * Shows terms-of-use and privacy text chosen by country. OnInflateView sets the layout and runs
 * the base setup, then InitActivity, then LoadData. InitActivity must come first because LoadData
 * uses the TextView fields it fills. InitActivity hides everything except the terms body. LoadData
 * fills and reveals views according to AppSettings.CountryCode and AppSettings.Country, passing
 * every text through stripHtml after turning newlines into <br>.
 */
using System;
using Android.App;
using Android.Content.PM;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using Android.OS;
using SyneLix.IBDDiskApp.Core.ViewModels;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.Classes;
using Android.Text;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
	[Preserve(AllMembers = true)]
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.StateHidden | Android.Views.SoftInput.AdjustResize,
		Theme = "@style/AppTheme.Base")]
	public class ProfileSettingsTemsofUseActivity : BaseMvxAppCompatActivity<ProflieSettingsTermsofUseViewmodel>
	{
		private TextView tvTermsOfUse, tvTermsOfUseHeader, tvPrvacyHeader, tvPrvacy;

		protected override void OnInflateView(Bundle bundle, string title)
		{
			SetContentView(Resource.Layout.activity_termsofuse);
			base.OnInflateView(bundle, Resource.String.ProfileSettings_Header, false, "", false, false, true);
			InitActivity();
			LoadData();
		}

		private void LoadData()
		{

			// These are separate ifs rather than else-ifs, so more than one block can run. For
			// example, CountryCode "GB" with Country "USA" runs both, and the USA block's text for
			// tvTermsOfUse wins. CountryCode and Country must be non-null, because Equals is
			// called on them.
			if (AppSettings.CountryCode.Equals("GB"))
			{
				string tou = this.Resources.GetString(Resource.String.Common_Registration_TermsOfUse_Text);
				string tou_title = this.Resources.GetString(Resource.String.Common_TermsofUse);
				string privacy_title = this.Resources.GetString(Resource.String.Common_PrivacyTitle);
				string privacy = this.Resources.GetString(Resource.String.Common_PrivacyText);

				// HTML parsing treats a raw newline as plain whitespace, so each newline becomes
				// <br> to keep its line break.
				tou = tou.Replace("\n", "<br>");
				tou_title = tou_title.Replace("\n", "<br>");
				privacy_title = privacy_title.Replace("\n", "<br>");
				privacy = privacy.Replace("\n", "<br>");

				tvTermsOfUseHeader.SetText(stripHtml(tou_title), TextView.BufferType.Spannable);
				tvTermsOfUse.SetText(stripHtml(tou), TextView.BufferType.Spannable);
				tvPrvacyHeader.SetText(stripHtml(privacy_title), TextView.BufferType.Spannable);
				tvPrvacy.SetText(stripHtml(privacy), TextView.BufferType.Spannable);

				tvTermsOfUseHeader.Visibility = ViewStates.Visible;
				tvTermsOfUse.Visibility = ViewStates.Visible;
				tvPrvacyHeader.Visibility = ViewStates.Visible;
				tvPrvacy.Visibility = ViewStates.Visible;

			}
			// Only the terms body is set here. The header and privacy views stay Gone, as
			// InitActivity left them.
			if (AppSettings.Country.Equals("USA"))
			{
				string tou = this.Resources.GetString(Resource.String.Common_Registration_TermsOfUse_Text);
				tou = tou.Replace("\n", "<br>");
				tvTermsOfUse.SetText(stripHtml(tou), TextView.BufferType.Spannable);
			}
			// GLOBAL and SA share the international terms text resource.
			if (AppSettings.Country.Equals("GLOBAL") || AppSettings.CountryCode.Equals("SA"))
			{
				string tou = this.Resources.GetString(Resource.String.Common_Registration_TermsOfUse_Text_INT);
				tou = tou.Replace("\n", "<br>");
				tvTermsOfUse.SetText(stripHtml(tou), TextView.BufferType.Spannable);
			}

			// The privacy header and body are revealed without setting their text here, so they
			// show what the layout supplies. The header is bolded and both are aligned to the
			// start edge.
			if (AppSettings.CountryCode.Equals("IL"))
			{
				tvTermsOfUse.Visibility = ViewStates.Visible;
				tvPrvacyHeader.Visibility = ViewStates.Visible;

				tvPrvacyHeader.SetTypeface(tvPrvacyHeader.Typeface, TypefaceStyle.Bold);

				tvPrvacyHeader.Gravity = GravityFlags.Start;
				tvPrvacy.Gravity = GravityFlags.Start;
				tvPrvacy.Visibility = ViewStates.Visible;

			}
		}

		private void InitActivity()
		{
			tvTermsOfUse = FindViewById<TextView>(Resource.Id.tvTermsOfUse);
			tvTermsOfUseHeader = FindViewById<TextView>(Resource.Id.tvTermsOfUseHeader);
			tvPrvacyHeader = FindViewById<TextView>(Resource.Id.tvPrvacyHeader);
			tvPrvacy = FindViewById<TextView>(Resource.Id.tvPrvacy);

			tvTermsOfUseHeader.Visibility = ViewStates.Gone;
			tvTermsOfUse.Visibility = ViewStates.Visible;
			tvPrvacyHeader.Visibility = ViewStates.Gone;
			tvPrvacy.Visibility = ViewStates.Gone;
		}


		/// <summary>
		/// FromHtml(string, FromHtmlOptions) exists only from API 24. ModeLegacy keeps the parsing
		/// of the older one-argument overload used below that level.
		/// </summary>
		public ISpanned stripHtml(String html)
		{
			if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
			{
				return Html.FromHtml(html, FromHtmlOptions.ModeLegacy);
			}
			else
			{
				return Html.FromHtml(html);
			}
		}

		protected override void AttachBaseContext(Context @base)
		{
			base.AttachBaseContext(LocaleHelper.wrap(@base));
		}
	}
}
