/*
 * Adapts INotifier for shared code, using the context given at construction. Scheduling goes to
 * NotificationManager's exact alarm, and removal goes to HelperMethods.RemoveAllReminders.
 */
using System;
using SyneLix.IBDDiskApp.Contracts.Native;

namespace SyneLix.IBDDiskApp.Droid.Native
{
    public class Notifier : INotifier
    {
        readonly Android.Content.Context context;

        public Notifier(Android.Content.Context context)
        {
            this.context = context;
        }

        public void SetLocalNotification(DateTime date)
        {
            NotificationManager.SetLocalNotification(context, date);
        }

        public void RemoveLocalNotifications()
        {
            HelperMethods.RemoveAllReminders(context);
        }
    }
}
