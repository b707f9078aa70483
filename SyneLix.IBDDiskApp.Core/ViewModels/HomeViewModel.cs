/*
 * Moves the stored user's reminder times forward and copies the user's type into the app settings.
 * SaveRepeatDates advances the next assessment date by the user's repeat interval, and
 * SnoozeReminder sets a snooze time measured from now by the user's snooze choice. Both save the
 * user through the local database and schedule a local notification through INotifier only after a
 * successful save. Neither method awaits anything, so each returns an already completed task, and
 * exceptions are caught and reported as false.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Contracts.Native;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class HomeViewModel : MvxViewModel
    {
        private readonly ILocalDatabaseContext _localDatabaseContext;
        private readonly INotifier _Notifier;

        public HomeViewModel(ILocalDatabaseContext localDatabaseContext, INotifier notifiler)
        {
            _localDatabaseContext = localDatabaseContext;
            _Notifier = notifiler;
        }

        public async Task<bool> SaveRepeatDates()
        {
            bool result = false;
            try
            {
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user != null)
                {
                    // Value throws when NextAssessmentDate is null, and the catch below turns that
                    // into a false result.
                    DateTime date = user.NextAssessmentDate.Value.DateTime;
                    // RepeatValue 1 adds 14 days, 2 adds 28 days and 3 adds three months; for
                    // example, 2 moves the date 28 days on. Any other value leaves the date as it
                    // was, yet it is still saved and scheduled.
                    switch (user.RepeatValue)
                    {
                        case 1:
                            date = date.AddDays(14);
                            break;

                        case 2:
                            date = date.AddDays(28);
                            break;

                        case 3:
                            date = date.AddMonths(3);
                            break;
                    }

                    user.NextAssessmentDate = date.ToLocalTime();
                    bool saved = _localDatabaseContext.UserInfoRepository.Save(user);
                    if (saved)
                    {
                        _Notifier.SetLocalNotification(date.ToLocalTime());
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        public async Task<bool> SnoozeReminder()
        {
            // Starts true, so when no user is stored the method reports success without saving or
            // scheduling anything.
            bool result = true;
            try
            {
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user != null)
                {
                    DateTime date = DateTime.Now.ToLocalTime();
                    // SnoozeValue 1 to 4 add 1, 5, 10 or 30 minutes, and 5 to 9 add 1, 2, 6, 12 or
                    // 24 hours; for example, 4 gives now plus 30 minutes. Any other value leaves
                    // the snooze at the current time.
                    switch (user.SnoozeValue)
                    {
                        case 1:
                            date = date.AddMinutes(1);
                            break;

                        case 2:
                            date = date.AddMinutes(5);
                            break;

                        case 3:
                            date = date.AddMinutes(10);
                            break;

                        case 4:
                            date = date.AddMinutes(30);
                            break;

                        case 5:
                            date = date.AddHours(1);
                            break;

                        case 6:
                            date = date.AddHours(2);
                            break;

                        case 7:
                            date = date.AddHours(6);
                            break;

                        case 8:
                            date = date.AddHours(12);
                            break;

                        case 9:
                            date = date.AddHours(24);
                            break;
                    }

                    user.SnoozeDateTime = date;
                    // The time and the enabled flag change on the same record and are saved
                    // together by the next call.
                    user.IsSnoozeEnabled = true;
                    bool saved = _localDatabaseContext.UserInfoRepository.Save(user);
                    if (saved)
                    {
                        result = true;
                        _Notifier.SetLocalNotification(date);
                    }
                    else
                    {
                        result = false;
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
        /// Copies UserType into the static AppSettings.UserType. When no user is stored or reading
        /// fails, the previous setting stays, because the exception is swallowed.
        /// </summary>
        public void SetUserType()
        {
            try
            {
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user != null)
                    Classes.AppSettings.UserType = user.UserType;
            }
            catch(Exception)
            {

            }
        }

    }
}
