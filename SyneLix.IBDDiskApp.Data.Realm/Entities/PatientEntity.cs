/*
 * Persists a patient in Realm under a string PatientId primary key, with first name, last name and
 * date of birth held as plain strings. Each property uses its backing field and raises
 * PropertyChanged while unmanaged, and switches to database accessors keyed by the property name
 * once IsManaged is true. The nested RealmHelper creates instances and reports PatientId as the
 * key. Its CopyToRealm writes the three non-key fields from their backing values through the
 * properties.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using Realms;
using Realms.Weaving;
using System.Reflection;

namespace SyneLix.IBDDiskApp.Data.Realm.Entities
{
    /// <summary>
    /// Patient db entity
    /// </summary>
    [Preserve(AllMembers = true)]
    [Woven(typeof(PatientEntity.RealmHelper))]
    public class PatientEntity : RealmObject, IPatient, IReflectableType
    {
        /// <summary>
        /// The backing fields hold values only while unmanaged. CopyToRealm reads firstName,
        /// lastName and dob from them, but not patientId, which is reported through
        /// TryGetPrimaryKeyValue.
        /// </summary>
        private string patientId;
        private string firstName;
        private string lastName;
        private string dob;

        /// <summary>
        /// patiend id
        /// </summary>
        [Preserve]
        [WovenProperty]
        [PrimaryKey]
        public string PatientId
        {
            get { return IsManaged ? this.GetStringValue(nameof(PatientId)) : this.patientId; }
            // The key column uses SetStringValueUnique when managed, unlike the other string
            // setters in this class.
            set { if (IsManaged) { this.SetStringValueUnique(nameof(PatientId), value); } else { this.patientId = value; RaisePropertyChanged("PatientId"); } }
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
        /// Date of birth
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DOB
        {
            // DOB is a string, so no date parsing or format check happens in this class.
            get { return IsManaged ? this.GetStringValue(nameof(DOB)) : this.dob; }
            set { if (IsManaged) { this.SetStringValue(nameof(DOB), value); } else { this.dob = value; RaisePropertyChanged("DOB"); } }
        }

        [Preserve]
        public PatientEntity()
        {
        }

        /// <summary>
        /// RealmHelper class.
        /// </summary>
        private class RealmHelper : IRealmObjectHelper
        {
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
                // The cast assumes a PatientEntity; any other RealmObject throws
                // InvalidCastException.
                PatientEntity obj = (PatientEntity)instance;
                // With skipDefaults true, a null field is not written; with it false, nulls are
                // written as well. Example: with firstName "A", lastName null and skipDefaults
                // true, only FirstName is written. Each write only reaches the database if the
                // object is already managed.
                if (!skipDefaults || obj.firstName != null)
                {
                    obj.FirstName = obj.firstName;
                }
                if (!skipDefaults || obj.lastName != null)
                {
                    obj.LastName = obj.lastName;
                }
                if (!skipDefaults || obj.dob != null)
                {
                    obj.DOB = obj.dob;
                }
            }

            #endregion CopyToRealm Method

            #region CreateInstance Method

            /// <summary>
            /// create instance method.
            /// </summary>
            /// <returns></returns>
            public RealmObject CreateInstance()
            {
                // Returns a new unmanaged instance with every field null.
                return new PatientEntity();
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
                PatientEntity entity = (PatientEntity)instance;
                // The key is read through the property, so it comes from the database when managed
                // and from the backing field otherwise.
                value = entity.PatientId;
                // Returns true even when PatientId is null.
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
            // PatientEntity.
            return TypeInfoHelper.GetInfo<PatientEntity>();
        }
    }
}
