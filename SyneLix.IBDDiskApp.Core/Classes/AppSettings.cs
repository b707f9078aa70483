/*
 * Holds app-wide settings as static members of one class: a few compile-time constants, plus
 * mutable static fields and one property that other code reads and may overwrite at run time, so
 * every reader sees the latest assignment.
 */
namespace SyneLix.IBDDiskApp.Core.Classes
{
    public static class AppSettings
    {
		/// <summary>
		/// Const values are copied into calling assemblies at compile time, so changing one needs
		/// those assemblies rebuilt.
		/// </summary>
		public const string TOUURL = "";
		public const string PRIVACYURL = "";

		/// <summary>
		/// View models compare this with "HCP" to choose between the professional path and the
		/// single-user path; until it is assigned it is null.
		/// </summary>
		public static string UserType { get; set; }

		public static string[] Languages = new string[] { "en" };

		public static string DefaultLanguage = "en";

		public static string CountryCode = "US";

		public static bool IsBelgiumSelected = false;

		public static string SplashScreenCode= "";

		public static bool isEnglishOnlyRelease = true;

		/// <summary>
		/// AssessmentResultViewModel reads this flag to format assessment dates with the invariant
		/// culture instead of the device culture.
		/// </summary>
		public static bool IsNWASelected = false;

		public static bool IsPrivacyPolicyInSettings = true;

		public static string Country="USA";

		public static string InternetConnectivityHostName = "www.google.com";

		public const string DevolopedBy = "";

		public static bool isFromRegistration = false;

		public static bool didReceiveNotification = false;

		//Timeout adjustment
		public static double TimeoutAfter = 1;
	    public static double TimeoutIntervalCheck = 30;
	    public static double TimeoutSecondsToAdd = 30;
	    public static int TimeoutTimerSleep = 5000;
	    //Timeout adjustment
	}
}
