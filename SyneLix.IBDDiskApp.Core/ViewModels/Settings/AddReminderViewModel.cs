/*
 * Reads and saves the reminder settings kept on the single stored user record: the next assessment
 * date, the message, and the repeat and snooze values. GetReminder loads these into bindable
 * properties, or fills in defaults when no date has been saved. SaveReminder writes them back with
 * the date in UTC, then schedules a local notification through the injected notifier once the save
 * succeeds. The ReminderTime, ReminderDate, AlarmText, RepeatPeriod and SnoozeTime properties are
 * plain backing-field pairs that neither method touches.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using MvvmCross.Core.ViewModels;
using System;
using System.Threading.Tasks;

namespace SyneLix.IBDDiskApp.Core.ViewModels.Settings
{
    public class AddReminderViewModel : MvxViewModel
    {
        readonly ILocalDatabaseContext _localDatabaseContext;
        readonly ILocalizeResources _localizeResources;
        readonly INotifier _Notifier;

        public AddReminderViewModel(ILocalDatabaseContext localDatabaseContext, ILocalizeResources localizeResources,INotifier notifiler)
        {
            _localDatabaseContext = localDatabaseContext;
            _localizeResources = localizeResources;
            _Notifier = notifiler;
        }

        DateTime _reminderTime;
        DateTime _reminderDate;
        string _alarmText;
        string _repeatPeriod;
        string _snoozeTime;
        string _NotificationMessage;
        
        public string NotificationMessage
        {
            get { return _NotificationMessage; }
            set
            {
                _NotificationMessage = value;
                RaisePropertyChanged(() => NotificationMessage);
            }
        }

        public DateTime SelectedDate { get; set; }

        public DateTime SnoozeDate { get; set; }

        public int RepeatValue { get; set; }

        public int SnoozeValue { get; set; }

        /// <summary>
        /// Returns false without saving when there is no user record. The notification is scheduled
        /// with the local SelectedDate only after a successful save. Any exception, including one
        /// thrown by the notifier after the save, returns false.
        /// </summary>
        public async Task<bool> SaveReminder()
        {
            bool result = false;
            try
            {                

                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();

                if (user != null)
                {
                    // Stored in UTC; GetReminder converts it back with LocalDateTime, so a time
                    // picked at 09:00 reads back as 09:00 on a device in the same time zone.
                    user.NextAssessmentDate = SelectedDate.ToUniversalTime();
                    user.NotificationMessage = NotificationMessage;
                    user.RepeatValue = RepeatValue;
                    user.SnoozeValue = SnoozeValue;                    

                    bool saved = _localDatabaseContext.UserInfoRepository.Save(user);

                    if (saved)
                    {
                        result = true;
                        _Notifier.SetLocalNotification(SelectedDate);
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns true even when there is no user record, leaving the properties untouched; it
        /// returns false only when an exception is thrown.
        /// </summary>
        public async Task<bool> GetReminder()
        {
            bool result = true;
            try
            {
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user != null)
                {
					if (user.NextAssessmentDate.HasValue)
					{
						SelectedDate = user.NextAssessmentDate.Value.LocalDateTime;
                    NotificationMessage = user.NotificationMessage;
                    RepeatValue = user.RepeatValue;
                    SnoozeValue = user.SnoozeValue;
					}
					else//add default date/time
					{
						// These defaults are not written to the database; they are kept only if
						// SaveReminder is called later.
						SelectedDate = DateTime.Now;
						NotificationMessage = _localizeResources.GetResource("TimeToTakeAssessment");
						RepeatValue = 1;
						SnoozeValue = 5;
					}
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Plain properties with no change notification, so bound views do not refresh when code
        /// sets them.
        /// </summary>
        public DateTime ReminderTime
        {
            get { return _reminderTime; }
            set { _reminderTime = value; }
        }
        public DateTime ReminderDate
        {
            get { return _reminderDate; }
            set { _reminderDate = value; }
        }
        public string AlarmText
        {
            get { return _alarmText; }
            set { _alarmText = value; }
        }
        public string RepeatPeriod
        {
            get { return _repeatPeriod; }
            set { _repeatPeriod = value; }
        }
        public string SnoozeTime
        {
            get { return _snoozeTime; }
            set { _snoozeTime = value; }
        }
    }
}
