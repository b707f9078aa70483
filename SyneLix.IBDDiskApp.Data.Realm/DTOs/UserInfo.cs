/*
 * Holds one user's profile and reminder settings as plain settable properties behind IUserInfo,
 * with no behaviour of its own.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using AutoMapper;
using Realms;
using System;

namespace SyneLix.IBDDiskApp.Data.Realm.DTOs
{
    public class UserInfo : IUserInfo
    {
        public string UserId { get; set; }
        public string PIN { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string UserType { get; set; }
        public string DOB { get; set; }
        /// <summary>
        /// Nullable, so a missing date can be stored; SnoozeDateTime below works the same way and
        /// is not tied to IsSnoozeEnabled.
        /// </summary>
        public DateTimeOffset? NextAssessmentDate { get; set; }

        public int RepeatValue { get; set; }
        public int SnoozeValue { get; set; }
        public string NotificationMessage { get; set; }
        public DateTimeOffset? SnoozeDateTime { get; set; }
        public bool IsSnoozeEnabled { get; set; }
    }
}
