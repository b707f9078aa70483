/*
 * Sets the .NET current culture and UI culture from the saved language preference plus the app's
 * country code, falling back to the default language when none is saved. The context is returned
 * unchanged.
 */
using System.Globalization;
using Android.Content;
using Android.Preferences;
using SyneLix.IBDDiskApp.Core.Classes;

namespace SyneLix.IBDDiskApp.Droid
{
    /// <summary>
    /// Applies the language chosen in the "language" preference to the screens.
    /// </summary>
    public static class LocaleHelper
    {
        public static Context wrap(Context context)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
            string language = prefs.GetString("language", "");
            if (string.IsNullOrEmpty(language))
            {
                language = AppSettings.DefaultLanguage;
            }

            // For example, language "fr" with country code "BE" would give the culture "fr-BE".
            CultureInfo culture = new CultureInfo(language + "-" + AppSettings.CountryCode);
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentUICulture = culture;

            return context;
        }
    }
}
