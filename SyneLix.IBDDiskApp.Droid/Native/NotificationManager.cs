using System;
using Android.App;
using Android.Content;

namespace SyneLix.IBDDiskApp.Droid.Native
{
    /// <summary>
    /// Schedules the assessment reminder: an alarm that wakes the <see cref="AlarmReceiver"/>.
    /// </summary>
    public static class NotificationManager
    {
        public static void SetLocalNotification(Context context, DateTime dateTime)
        {
            Java.Util.Date date = HelperMethods.DateTimeToNativeDate(dateTime);

            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            // The alarm fires at this wall-clock time and wakes the device. Because the pending
            // intent is always the same, a new call replaces the earlier alarm.
            alarmManager.SetExact(AlarmType.RtcWakeup, date.Time, GetReminderIntent(context));
        }

        /// <summary>
        /// The broadcast the reminder alarm sends (also used to cancel it).
        /// </summary>
        internal static PendingIntent GetReminderIntent(Context context)
        {
            Intent intent = new Intent(context, typeof(AlarmReceiver));
            // The same intent and request code 0 every time give exactly one reminder alarm, which
            // a cancel with this intent matches.
            return PendingIntent.GetBroadcast(context, 0, intent, PendingIntentFlags.UpdateCurrent);
        }
    }
}
