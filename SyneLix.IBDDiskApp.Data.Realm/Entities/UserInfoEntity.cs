/*
 * Persists the app user's record in Realm under a string UserId primary key. Text fields cover the
 * PIN, names, email, user type and date of birth. Reminder settings are a nullable next assessment
 * date, repeat and snooze integers, a snooze flag, a notification message and a nullable snooze
 * time. Properties use backing fields and raise PropertyChanged while unmanaged, and switch to
 * database accessors keyed by the property name once IsManaged is true. The nested RealmHelper
 * creates instances and reports UserId as the key. Its CopyToRealm writes every non-key field,
 * honouring skipDefaults for all but the two nullable dates.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using Realms;
using Realms.Weaving;
using System;
using System.Reflection;

namespace SyneLix.IBDDiskApp.Data.Realm.Entities
{
    /// <summary>
    /// User Info DB Entity
    /// </summary>
    [Woven(typeof(UserInfoEntity.RealmHelper))]
    [Preserve(AllMembers = true)]
    public class UserInfoEntity : RealmObject, IUserInfo, IReflectableType
    {
        /// <summary>
        /// The backing fields hold values only while the object is unmanaged. CopyToRealm reads all
        /// of them except userId.
        /// </summary>
        private string userId;
        private string pin;
        private string firstName;
        private string lastName;
        private string emailAddress;
        private string userType;
        private string dob;
        /// <summary>
        /// These dates are nullable, so null means no date is set. Both are written by CopyToRealm
        /// regardless of skipDefaults.
        /// </summary>
        private DateTimeOffset? nextAssessmentDate;
        /// <summary>
        /// These integers start at 0, the value CopyToRealm skips when skipDefaults is true.
        /// </summary>
        private int repeatValue;
        private int snoozeValue;
        private bool isSnoozeEnabled;
        private string notificationMessage;
        private DateTimeOffset? snoozeDateTime;

        /// <summary>
        /// user id
        /// </summary>
        [PrimaryKey]
        [Preserve]
        [WovenProperty]
        public string UserId
        {
            get { return IsManaged ? this.GetStringValue(nameof(UserId)) : this.userId; }
            // As the primary key, a managed write uses SetStringValueUnique; the other string
            // properties use SetStringValue.
            set { if (IsManaged) { this.SetStringValueUnique(nameof(UserId), value); } else { this.userId = value; RaisePropertyChanged("UserId"); } }
        }

        /// <summary>
        /// PIN
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string PIN
        {
            get { return IsManaged ? this.GetStringValue(nameof(PIN)) : this.pin; }
            set { if (IsManaged) { this.SetStringValue(nameof(PIN), value); } else { this.pin = value; RaisePropertyChanged("PIN"); } }
        }

        /// <summary>
        /// first name
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string FirstName
        {
            get { return IsManaged ? this.GetStringValue(nameof(FirstName)) : this.firstName; }
            set { if (IsManaged) { this.SetStringValue(nameof(FirstName), value); } else { this.firstName = value; RaisePropertyChanged("FirstName"); } }
        }

        /// <summary>
        /// last name
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string LastName
        {
            get { return IsManaged ? this.GetStringValue(nameof(LastName)) : this.lastName; }
            set { if (IsManaged) { this.SetStringValue(nameof(LastName), value); } else { this.lastName = value; RaisePropertyChanged("LastName"); } }
        }

        /// <summary>
        /// Email Address
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string EmailAddress {
            // The getter and setter follow the same managed or unmanaged switch as every other
            // property here; only the brace placement differs.
            get { return IsManaged ? this.GetStringValue(nameof(EmailAddress)) : this.emailAddress; }
            set { if (IsManaged) { this.SetStringValue(nameof(EmailAddress), value); } else { this.emailAddress = value; RaisePropertyChanged("EmailAddress"); } }
        }

        /// <summary>
        /// user type
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string UserType
        {
            get { return IsManaged ? this.GetStringValue(nameof(UserType)) : this.userType; }
            set { if (IsManaged) { this.SetStringValue(nameof(UserType), value); } else { this.userType = value; RaisePropertyChanged("UserType"); } }
        }

        /// <summary>
        /// DOB
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DOB
        {
            get { return IsManaged ? this.GetStringValue(nameof(DOB)) : this.dob; }
            set { if (IsManaged) { this.SetStringValue(nameof(DOB), value); } else { this.dob = value; RaisePropertyChanged("DOB"); } }
        }

        /// <summary>
        /// Next Assessment Date
        /// </summary>
        [Preserve]
        [WovenProperty]
        public DateTimeOffset? NextAssessmentDate
        {
            // The nullable date accessors let a managed read return null, unlike the non-nullable
            // date in the assessment entity.
            get { return IsManaged ? this.GetNullableDateTimeOffsetValue(nameof(NextAssessmentDate)) : this.nextAssessmentDate; }
            // An unmanaged write stores null as well as real dates and notifies under
            // "NextAssessmentDate".
            set { if (IsManaged) { this.SetNullableDateTimeOffsetValue(nameof(NextAssessmentDate), value); } else { this.nextAssessmentDate = value; RaisePropertyChanged("NextAssessmentDate"); } }
        }

        /// <summary>
        /// Repeat Value
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int RepeatValue
        {
            // The generic integer accessor's result is cast back to a plain int.
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(RepeatValue)) : this.repeatValue; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(RepeatValue), value); } else { this.repeatValue = value; RaisePropertyChanged("RepeatValue"); } }
        }

        /// <summary>
        /// Snooze Value
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int SnoozeValue
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(SnoozeValue)) : this.snoozeValue; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(SnoozeValue), value); } else { this.snoozeValue = value; RaisePropertyChanged("SnoozeValue"); } }
        }

        /// <summary>
        /// Is Snooze Enabled
        /// </summary>
        [Preserve]
        [WovenProperty]
        public bool IsSnoozeEnabled
        {
            get { return IsManaged ? this.GetBooleanValue(nameof(IsSnoozeEnabled)) : this.isSnoozeEnabled; }
            // An unmanaged object starts with this flag false, which CopyToRealm treats as a
            // default.
            set { if (IsManaged) { this.SetBooleanValue(nameof(IsSnoozeEnabled), value); } else { this.isSnoozeEnabled = value; RaisePropertyChanged("IsSnoozeEnabled"); } }
        }

        /// <summary>
        /// NotificationMessage
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string NotificationMessage
        {
            get { return IsManaged ? this.GetStringValue(nameof(NotificationMessage)) : this.notificationMessage; }
            set { if (IsManaged) { this.SetStringValue(nameof(NotificationMessage), value); } else { this.notificationMessage = value; RaisePropertyChanged("NotificationMessage"); } }
        }

        /// <summary>
        /// SnoozeDateTime
        /// </summary>
        [Preserve]
        [WovenProperty]
        public DateTimeOffset? SnoozeDateTime
        {
            get { return IsManaged ? this.GetNullableDateTimeOffsetValue(nameof(SnoozeDateTime)) : this.snoozeDateTime; }
            // Same nullable pattern as NextAssessmentDate, so clearing the snooze time means
            // assigning null.
            set { if (IsManaged) { this.SetNullableDateTimeOffsetValue(nameof(SnoozeDateTime), value); } else { this.snoozeDateTime = value; RaisePropertyChanged("SnoozeDateTime"); } }
        }

        /// <summary>
        /// This parameterless constructor is the one RealmHelper.CreateInstance uses; it leaves
        /// strings null, integers 0, the flag false and both dates null.
        /// </summary>
        [Preserve]
        public UserInfoEntity()
        {
        }

        /// <summary>
        /// RealmHelper class.
        /// </summary>
        private class RealmHelper : IRealmObjectHelper
        {
            /// <summary>
            /// Preserve keeps this constructor through linking so the helper type can still be
            /// instantiated.
            /// </summary>
            [Preserve]
            public RealmHelper()
            {
            }

            #region CopyToRealm Method

            /// <summary>
            /// CopyToRealm method.
            /// </summary>
            /// <param name="instance">The instance.</param>
            /// <param name="update">if set to <c>true</c> [update].</param>
            /// <param name="skipDefaults">if set to <c>true</c> [skip defaults].</param>
            [Preserve]
            public void CopyToRealm(RealmObject instance, bool update, bool skipDefaults)
            {
                // The cast assumes a UserInfoEntity; any other RealmObject throws
                // InvalidCastException. UserId is not copied here.
                UserInfoEntity obj = (UserInfoEntity)instance;

                // Each block writes one backing field through its property, skipping it when
                // skipDefaults is true and the field is still null, false or 0. Example: with pin
                // null, firstName "A" and skipDefaults true, PIN is skipped and FirstName is
                // written. With skipDefaults false, both are written, PIN as null.
                if (!skipDefaults || obj.pin != null)
                {
                    obj.PIN = obj.pin;
                }
                if (!skipDefaults || obj.firstName != null)
                {
                    obj.FirstName = obj.firstName;
                }
                if (!skipDefaults || obj.lastName != null)
                {
                    obj.LastName = obj.lastName;
                }
                if (!skipDefaults || obj.emailAddress != null)
                {
                    obj.EmailAddress = obj.emailAddress;
                }
                if (!skipDefaults || obj.userType != null)
                {
                    obj.UserType = obj.userType;
                }
                if (!skipDefaults || obj.dob != null)
                {
                    obj.DOB = obj.dob;
                }
                // NextAssessmentDate is written whatever skipDefaults is, so a null date replaces
                // any stored one with null.
                obj.NextAssessmentDate = obj.nextAssessmentDate;
                // A repeat value of 0 counts as default and is skipped when skipDefaults is true.
                if (!skipDefaults || obj.repeatValue != 0)
                {
                    obj.RepeatValue = obj.repeatValue;
                }
                // Only a true snooze flag is written when skipDefaults is true.
                if (!skipDefaults || obj.isSnoozeEnabled != false)
                {
                    obj.IsSnoozeEnabled = obj.isSnoozeEnabled;
                }

                // SnoozeValue is written after IsSnoozeEnabled although it is declared before it.
                // Each write targets its own property, so this order does not change the stored
                // result.
                if (!skipDefaults || obj.snoozeValue != 0)
                {
                    obj.SnoozeValue = obj.snoozeValue;
                }

                if (!skipDefaults || obj.notificationMessage != null)
                {
                    obj.NotificationMessage = obj.notificationMessage;
                }
                // SnoozeDateTime, like NextAssessmentDate, is written unconditionally, null
                // included.
                obj.SnoozeDateTime = obj.snoozeDateTime;
            }

            #endregion CopyToRealm Method

            #region CreateInstance Method

            /// <summary>
            /// create instance method.
            /// </summary>
            /// <returns></returns>
            public RealmObject CreateInstance()
            {
                // Returns a new unmanaged instance with every field at its default.
                return new UserInfoEntity();
            }

            #endregion CreateInstance Method

            #region TryGetPrimaryKeyValue Method

            /// <summary>
            /// TryGetPrimaryKeyValue method.
            /// </summary>
            /// <param name="instance">The instance.</param>
            /// <param name="value">The value.</param>
            /// <returns></returns>
            [Preserve]
            public bool TryGetPrimaryKeyValue(RealmObject instance, out object value)
            {
                UserInfoEntity entity = (UserInfoEntity)instance;
                // The key is read through the property, so a managed instance yields the stored
                // UserId and an unmanaged one its backing field.
                value = entity.UserId;
                // Returns true in every case, even for a null UserId.
                return true;
            }

            #endregion TryGetPrimaryKeyValue Method
        }

        /// <summary>
        /// getting type info
        /// </summary>
        /// <returns></returns>
        public TypeInfo GetTypeInfo()
        {
            // Satisfies IReflectableType with the TypeInfo that TypeInfoHelper produces for
            // UserInfoEntity.
            return TypeInfoHelper.GetInfo<UserInfoEntity>();
        }
    }
}
