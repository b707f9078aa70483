/*
 * Shared strings and numbers for the Android project: a user type, intent and bundle keys, country
 * and language codes, and the chart's section angle.
 */
namespace SyneLix.IBDDiskApp.Droid
{
    public static class AppConstants
    {
        #region User Types
        /// <summary>
        /// HowToShareActivity compares the user type with this same literal.
        /// </summary>
        public const string TypeUserHCP = "HCP";
        #endregion

        #region Intent and Bundle Keys
        public const string KeyPatientDetails = "PatientDetails";
        public const string KeyHomeVisible = "HomeVisible";
        public const string KeyRecentId = "RecentId";
        public const string KeyPastId = "PastId";
        public const string KeyOldId = "OldId";
        #endregion

        #region Country and Language Codes
        /// <summary>
        /// These are the three countries for which the CSV export writes day-first dates.
        /// </summary>
        public const string CountryCodeGB = "GB";
        public const string CountryCodeAU = "AU";
        public const string CountryCodeNZ = "NZ";
        public const string Hyphen = "-";
        public const string KeyLanguageCodeFRMA = "fr-MA";
        #endregion

        #region Chart
        /// <summary>
        /// Angle of one of the ten sections of the disk.
        /// </summary>
        public const int KeyDegreeSeparate = 36;
        #endregion
    }
}
