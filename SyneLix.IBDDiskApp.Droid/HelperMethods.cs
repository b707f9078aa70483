/*
 * Static helpers for the Android side: key-value settings in the default shared preferences,
 * reminder values, date formatting and date arithmetic, colour lookup and a network check. Each
 * setter opens an editor on the same preferences file, writes one key and applies it. Each getter
 * reads its key, defaulting to 0 or an empty string when the key was never written. Date display
 * converts a Java-style pattern to a .NET pattern before formatting with the current culture, and
 * reminder removal cancels the alarm and clears the app's notifications.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Preferences;
using Android.Support.V4.Content;

namespace SyneLix.IBDDiskApp.Droid
{
    /// <summary>
    /// Android helpers: stored settings, reminder values, dates and colours.
    /// </summary>
    public static class HelperMethods
    {
        #region Preference Keys
        /// <summary>
        /// Keys in the default shared preferences; each getter and setter pair below must use the
        /// same key, and ClerPrefereceValues removes all of them.
        /// </summary>
        private const string KeyFingerPrintStatus = "FingerPrintStatus";
        private const string KeyHCPHomeFirstTimeStatus = "HCPHomeFirstTimeStatus";
        private const string KeyPatientHomeFirstTimeStatus = "PatientHomeFirstTimeStatus";
        private const string KeyAssessmentFirstTimeStatus = "AssessmentFirstTimeStatus";
        private const string KeyLanguage = "language";
        private const string KeyRepeatValue = "RepeatValue";
        private const string KeyNotificationMessage = "NotificationMessage";
        private const string KeyNotificationTime = "NotificationTime";
        private const string KeySnoozeNotificationTime = "SnoozeNotificationTime";
        #endregion

        #region Dates
        /// <summary>
        /// Formats the date with the app's language. The format is a Java date pattern ("MM-dd-yyyy, hh:mm a").
        /// </summary>
        public static string DisplayFormmatedDate(string format, DateTime date)
        {
            // Only the pattern letters are converted; month and day names still come from the
            // current culture, so the same pattern can read differently per language.
            return date.ToString(ToNetFormat(format), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Java pattern → .NET pattern: "a" (AM/PM) is "tt", "/" is a plain character; quoted text stays.
        /// </summary>
        static string ToNetFormat(string format)
        {
            StringBuilder netFormat = new StringBuilder();
            bool quoted = false;
            // Single quotes toggle a literal section and are copied as they are, since .NET also
            // treats them as quoting; inside such a section 'a' and '/' are left alone. For
            // example, hh:mm a becomes hh:mm tt.
            foreach (char c in format)
            {
                if (c == '\'')
                {
                    quoted = !quoted;
                    netFormat.Append(c);
                }
                else if (!quoted && c == 'a')
                {
                    netFormat.Append("tt");
                }
                else if (!quoted && c == '/')
                {
                    // A bare '/' in a .NET pattern means the culture's date separator. Escaping it
                    // keeps a literal slash, so dd/MM/yyyy stays slash-separated even in cultures
                    // that use dots.
                    netFormat.Append("\\/");
                }
                else
                {
                    netFormat.Append(c);
                }
            }
            return netFormat.ToString();
        }

        public static int GetCurrentAge(DateTime dob)
        {
            // Delegates to the shared core helper, so both layers compute the age with the same
            // code.
            return Core.HelperMethods.GetCurrentAge(dob);
        }

        public static Java.Util.Date DateTimeToNativeDate(DateTime date)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Converts to UTC first, with Local and Unspecified kinds treated as local time, then
            // counts milliseconds since the Unix epoch, which is what Java's Date constructor
            // takes. Fractions of a millisecond are truncated by the cast.
            return new Java.Util.Date((long)(date.ToUniversalTime() - epoch).TotalMilliseconds);
        }

        /// <summary>
        /// Default "from" date of the trend: three months back.
        /// </summary>
        public static DateTime GetStartDate()
        {
            // Midnight today minus three calendar months; AddMonths clamps the day, so the 31st
            // maps to the last day of a shorter month.
            return DateTime.Today.AddMonths(-3);
        }

        /// <summary>
        /// Last day of the current week.
        /// </summary>
        public static DateTime GetLastDayOfWeek()
        {
            DayOfWeek firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            // Days since the culture's first weekday, from 0 to 6; the +7 keeps the difference
            // non-negative before the modulo. With a Monday-first week, a Wednesday gives (7 + 2)
            // % 7 = 2, so 4 days are added to reach Sunday. A Sunday gives (7 - 1) % 7 = 6, so 0
            // days are added.
            int daysSinceFirstDay = (7 + (DateTime.Today.DayOfWeek - firstDayOfWeek)) % 7;
            return DateTime.Today.AddDays(6 - daysSinceFirstDay);
        }
        #endregion

        #region Colors and Network
        public static Color GetColorFromResourceId(int colorResId, Context context)
        {
            // ContextCompat.GetColor resolves the resource to a packed ARGB int, which is wrapped
            // in an Android Color.
            return new Color(ContextCompat.GetColor(context, colorResId));
        }

        public static bool IsConnected(Context context)
        {
            // Reports whether any non-loopback network interface is up, which is not the same as
            // the internet being reachable.
            return NetworkInterface.GetIsNetworkAvailable();
        }
        #endregion

        #region Preferences
        public static int GetFingerPrintStatus(Context context)
        {
            // Returns 0 when the key was never written; the other first-time status getters below
            // use the same default.
            return GetPreferences(context).GetInt(KeyFingerPrintStatus, 0);
        }

        public static void SetFingerPrintStatus(Context context, int status)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutInt(KeyFingerPrintStatus, status);
            // Apply updates the in-memory preferences at once and writes to disk in the
            // background, so a getter called right after already sees the new value.
            editor.Apply();
        }

        public static int GetHCPHomeFirstTimeStatus(Context context)
        {
            return GetPreferences(context).GetInt(KeyHCPHomeFirstTimeStatus, 0);
        }

        public static void SetHCPHomeFirstTimeStatus(Context context, int status)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutInt(KeyHCPHomeFirstTimeStatus, status);
            editor.Apply();
        }

        public static int GetPatientHomeFirstTimeStatus(Context context)
        {
            return GetPreferences(context).GetInt(KeyPatientHomeFirstTimeStatus, 0);
        }

        public static void SetPatientHomeFirstTimeStatus(Context context, int status)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutInt(KeyPatientHomeFirstTimeStatus, status);
            editor.Apply();
        }

        public static int GetAssessmentFirstTimeStatus(Context context)
        {
            return GetPreferences(context).GetInt(KeyAssessmentFirstTimeStatus, 0);
        }

        public static void SetAssessmentFirstTimeStatus(Context context, int status)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutInt(KeyAssessmentFirstTimeStatus, status);
            editor.Apply();
        }

        public static string GetLanguageStatus(Context context)
        {
            return GetPreferences(context).GetString(KeyLanguage, "");
        }

        public static void SetLanguageStatus(Context context, string language)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutString(KeyLanguage, language);
            editor.Apply();
        }

        public static void ClerPrefereceValues(Context context)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            // Clears every key in the default preferences file, not only the keys above, so
            // language, fingerprint and reminder values are all reset.
            editor.Clear();
            editor.Apply();
        }

        static ISharedPreferences GetPreferences(Context context)
        {
            // Every getter and setter in this class goes through this one preferences file.
            return PreferenceManager.GetDefaultSharedPreferences(context);
        }
        #endregion

        #region Reminders
        public static void SetRepeatValue(Context context, int repeatValue)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutInt(KeyRepeatValue, repeatValue);
            editor.Apply();
        }

        public static string GetNotificationMessage(Context context)
        {
            return GetPreferences(context).GetString(KeyNotificationMessage, "");
        }

        public static void SetNotificationMessage(Context context, string message)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutString(KeyNotificationMessage, message);
            editor.Apply();
        }

        /// <summary>
        /// Time of the next reminder in milliseconds since 1970 (UTC).
        /// </summary>
        public static long GetNotificationTime(Context context)
        {
            // Returns 0 when no reminder time has been stored yet, which is the epoch itself
            // rather than a real reminder time.
            return GetPreferences(context).GetLong(KeyNotificationTime, 0);
        }

        public static void SetNotificatoionTime(Context context, long time)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutLong(KeyNotificationTime, time);
            editor.Apply();
        }

        public static void SetSnoozeNotificatoionTime(Context context, long time)
        {
            ISharedPreferencesEditor editor = GetPreferences(context).Edit();
            editor.PutLong(KeySnoozeNotificationTime, time);
            editor.Apply();
        }

        /// <summary>
        /// Cancels the reminder alarm and removes the reminder notifications.
        /// </summary>
        public static void RemoveAllReminders(Context context)
        {
            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            // Cancel removes only alarms whose pending intent matches the one GetReminderIntent
            // returns, so that intent has to match the one used when the alarm was set.
            alarmManager.Cancel(Native.NotificationManager.GetReminderIntent(context));

            var notificationManager = (Android.App.NotificationManager)context.GetSystemService(Context.NotificationService);
            // CancelAll removes every notification this app has posted, not only the reminders.
            notificationManager.CancelAll();
        }
        #endregion
    }
}
