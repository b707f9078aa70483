/*
 * Schedules a local notification for a date, or removes the scheduled ones.
 */
using System;

namespace SyneLix.IBDDiskApp.Contracts.Native
{
    public interface INotifier
    {
        void SetLocalNotification(DateTime date);
        void RemoveLocalNotifications();
    }
}
