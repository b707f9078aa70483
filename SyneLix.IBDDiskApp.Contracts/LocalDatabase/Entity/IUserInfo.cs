/*
 * Contract for the app user's stored record: identity, PIN, user type and the reminder settings
 * kept with it, namely next assessment date, repeat and snooze values, snooze time, snooze flag
 * and notification text.
 */
using System;

namespace SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity
{
    public interface IUserInfo
    {
        string UserId { get; set; }
        string PIN { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string EmailAddress { get; set; }
        string UserType { get; set; }
        string DOB { get; set; }
        DateTimeOffset? NextAssessmentDate { get; set; }
        int RepeatValue { get; set; }
        int SnoozeValue { get; set; }
        string NotificationMessage { get; set; }
        DateTimeOffset? SnoozeDateTime { get; set; }
        bool IsSnoozeEnabled { get; set; }
    }
}
