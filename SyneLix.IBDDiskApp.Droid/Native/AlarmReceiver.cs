/*
 * Posts the reminder notification when the alarm broadcast arrives. Tapping it starts PinActivity
 * with a flag and the message, so the PIN screen can show the reminder alert. The notification
 * uses the channel id defined on AddReminderActivity.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using SyneLix.IBDDiskApp.Droid.Activities;

namespace SyneLix.IBDDiskApp.Droid.Native
{
    /// <summary>
    /// Fired by the reminder alarm: posts the reminder notification, which opens the PIN screen
    /// with the reminder message.
    /// </summary>
    [Preserve(AllMembers = true)]
    [BroadcastReceiver]
    public class AlarmReceiver : BroadcastReceiver
    {
        /// <summary>
        /// A fixed id, so a new reminder replaces one that is still showing instead of stacking.
        /// </summary>
        private const int NotificationId = 1000;

        public override void OnReceive(Context context, Intent intent)
        {
            string message = HelperMethods.GetNotificationMessage(context);

            Intent pinIntent = new Intent(context, typeof(PinActivity));
            pinIntent.PutExtra("ShowNotificationAlert", true);
            pinIntent.PutExtra("message", message);
            // NewTask is needed to start an activity from a receiver's context, and ClearTask
            // makes the PIN screen the only activity in that task.
            pinIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            PendingIntent contentIntent = PendingIntent.GetActivity(context, 0, pinIntent, PendingIntentFlags.UpdateCurrent);

            NotificationCompat.Builder builder = new NotificationCompat.Builder(context, AddReminderActivity.CHANNEL_ID)
                .SetSmallIcon(Resource.Mipmap.Icon)
                .SetContentTitle(context.Resources.GetString(Resource.String.Common_Notification_Title))
                .SetContentText(message)
                .SetContentIntent(contentIntent)
                .SetAutoCancel(true);

            // Qualified because this namespace has its own NotificationManager class.
            var notificationManager = (Android.App.NotificationManager)context.GetSystemService(Context.NotificationService);
            notificationManager.Notify(NotificationId, builder.Build());
        }
    }
}
