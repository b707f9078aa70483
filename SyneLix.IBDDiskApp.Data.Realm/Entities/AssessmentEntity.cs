/*
 * Persists one assessment record in Realm: a string APIID primary key, text identifiers and score,
 * a date, two flags and ten integer item scores. Every property works on its private backing field
 * while the object is unmanaged, raising PropertyChanged on each write. Once IsManaged is true,
 * the property reads and writes the database through accessors keyed by the property name instead.
 * The nested RealmHelper, named by the Woven attribute, creates instances and reports the key. Its
 * CopyToRealm writes the backing-field values into the database through those same properties.
 * GetTypeInfo hands out reflection info built by TypeInfoHelper.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using Realms;
using Realms.Weaving;
using System;
using System.Reflection;

namespace SyneLix.IBDDiskApp.Data.Realm.Entities
{
    /// <summary>
    /// Assessment DB entity
    /// </summary>
    [Preserve(AllMembers = true)]
    [Woven(typeof(AssessmentEntity.RealmHelper))]
    public class AssessmentEntity : RealmObject, IAssessment, IReflectableType
    {
        /// <summary>
        /// The backing fields hold values only while the object is unmanaged. Once it is managed,
        /// the properties bypass these fields, which keep whatever they held before; those leftover
        /// values are what CopyToRealm reads.
        /// </summary>
        private string APIId;
        private string assessmentId;
        private string PatientId;
        private string assessmentScore;
        private DateTimeOffset assessmentDate;
        private bool isTestTakenByHCP;
        private string testTakenBy;
        private bool isOffline;
        /// <summary>
        /// The integer item fields start at 0, which CopyToRealm treats as the value to skip when
        /// skipDefaults is true.
        /// </summary>
        private int AbdominalPain;
        private int RegulatingDef;
        private int InterIteration;
        private int EduWork;
        private int sleep;
        private int energy;
        private int emotions;
        private int bodyImage;
        private int SexualFunc;
        private int jointPain;

        /// <summary>
        /// the assessment Api id
        /// </summary>
        [Preserve]
        [WovenProperty]
        [PrimaryKey]
        public string APIID
        {
            // The managed read passes nameof(APIID) as the lookup name, so renaming the property
            // also changes the name handed to the database accessor.
            get { return IsManaged ? this.GetStringValue(nameof(APIID)) : this.APIId; }
            // As the primary key, a managed write goes through SetStringValueUnique rather than
            // SetStringValue. An unmanaged write stores the field and raises PropertyChanged with
            // the literal "APIID", which has to match the property name for listeners to react.
            set { if (IsManaged) { this.SetStringValueUnique(nameof(APIID), value); } else { this.APIId = value; RaisePropertyChanged("APIID"); } }
        }

        /// <summary>
        /// the assessment id
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string AssessmentId
        {
            // Same pattern as APIID, but an ordinary string column, so the managed write uses
            // SetStringValue.
            get { return IsManaged ? this.GetStringValue(nameof(AssessmentId)) : this.assessmentId; }
            set { if (IsManaged) { this.SetStringValue(nameof(AssessmentId), value); } else { this.assessmentId = value; RaisePropertyChanged("AssessmentId"); } }
        }

        /// <summary>
        /// patiend Id
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string Patient_Id
        {
            get { return IsManaged ? this.GetStringValue(nameof(Patient_Id)) : this.PatientId; }
            set { if (IsManaged) { this.SetStringValue(nameof(Patient_Id), value); } else { this.PatientId = value; RaisePropertyChanged("Patient_Id"); } }
        }

        /// <summary>
        /// assessment score
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string Assessment_Score
        {
            get { return IsManaged ? this.GetStringValue(nameof(Assessment_Score)) : this.assessmentScore; }
            // The score is stored as text, so no numeric range or format is enforced here.
            set { if (IsManaged) { this.SetStringValue(nameof(Assessment_Score), value); } else { this.assessmentScore = value; RaisePropertyChanged("Assessment_Score"); } }
        }

        /// <summary>
        /// assessment date
        /// </summary>
        [Preserve]
        [WovenProperty]
        public DateTimeOffset Assessment_Date
        {
            // DateTimeOffset is not nullable here, so an unset unmanaged value is
            // default(DateTimeOffset) rather than null.
            get { return IsManaged ? this.GetDateTimeOffsetValue(nameof(Assessment_Date)) : this.assessmentDate; }
            set { if (IsManaged) { this.SetDateTimeOffsetValue(nameof(Assessment_Date), value); } else { this.assessmentDate = value; RaisePropertyChanged("Assessment_Date"); } }
        }

        /// <summary>
        /// Is Test Taken by doctor
        /// </summary>
        [Preserve]
        [WovenProperty]
        public bool Is_Test_Takenby_HCP
        {
            get { return IsManaged ? this.GetBooleanValue(nameof(Is_Test_Takenby_HCP)) : this.isTestTakenByHCP; }
            // An unmanaged object starts with this flag false, which CopyToRealm treats as a
            // default.
            set { if (IsManaged) { this.SetBooleanValue(nameof(Is_Test_Takenby_HCP), value); } else { this.isTestTakenByHCP = value; RaisePropertyChanged("Is_Test_Takenby_HCP"); } }
        }

        /// <summary>
        /// test is taken by
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string Test_Takenby
        {
            get { return IsManaged ? this.GetStringValue(nameof(Test_Takenby)) : this.testTakenBy; }
            set { if (IsManaged) { this.SetStringValue(nameof(Test_Takenby), value); } else { this.testTakenBy = value; RaisePropertyChanged("Test_Takenby"); } }
        }

        /// <summary>
        /// Is assessment taken offline
        /// </summary>
        [Preserve]
        [WovenProperty]
        public bool IsOffline
        {
            get { return IsManaged ? this.GetBooleanValue(nameof(IsOffline)) : this.isOffline; }
            set { if (IsManaged) { this.SetBooleanValue(nameof(IsOffline), value); } else { this.isOffline = value; RaisePropertyChanged("IsOffline"); } }
        }

        /// <summary>
        /// abdominal pain
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int Abdominal_pain
        {
            // The integer accessor is generic, and the cast turns its returned value back into a
            // plain int for callers.
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(Abdominal_pain)) : this.AbdominalPain; }
            // The managed write passes the int to the generic integer setter. An unmanaged write
            // stores the field and notifies with the property's own name.
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(Abdominal_pain), value); } else { this.AbdominalPain = value; RaisePropertyChanged("Abdominal_pain"); } }
        }

        /// <summary>
        /// Regulatingt Def
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int Regulating_Def
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(Regulating_Def)) : this.RegulatingDef; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(Regulating_Def), value); } else { this.RegulatingDef = value; RaisePropertyChanged("Regulating_Def"); } }
        }

        /// <summary>
        /// inter
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int Inter_Interation
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(Inter_Interation)) : this.InterIteration; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(Inter_Interation), value); } else { this.InterIteration = value; RaisePropertyChanged("Inter_Interation"); } }
        }

        /// <summary>
        /// Educations and work
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int Edu_work
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(Edu_work)) : this.EduWork; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(Edu_work), value); } else { this.EduWork = value; RaisePropertyChanged("Edu_work"); } }
        }

        /// <summary>
        /// sleep
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int Sleep
        {
            // Every integer item property from Abdominal_pain to JointPain repeats this getter and
            // setter shape, differing only in the name and backing field.
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(Sleep)) : this.sleep; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(Sleep), value); } else { this.sleep = value; RaisePropertyChanged("Sleep"); } }
        }

        /// <summary>
        ///  energy
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int Energy
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(Energy)) : this.energy; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(Energy), value); } else { this.energy = value; RaisePropertyChanged("Energy"); } }
        }

        /// <summary>
        /// emotion
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int Emotions
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(Emotions)) : this.emotions; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(Emotions), value); } else { this.emotions = value; RaisePropertyChanged("Emotions"); } }
        }

        /// <summary>
        /// body image
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int BodyImage
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(BodyImage)) : this.bodyImage; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(BodyImage), value); } else { this.bodyImage = value; RaisePropertyChanged("BodyImage"); } }
        }

        /// <summary>
        /// sexual functionality
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int Sexual_Func
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(Sexual_Func)) : this.SexualFunc; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(Sexual_Func), value); } else { this.SexualFunc = value; RaisePropertyChanged("Sexual_Func"); } }
        }

        /// <summary>
        /// joing pain
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int JointPain
        {
            get { return IsManaged ? (int)this.GetRealmIntegerValue<int>(nameof(JointPain)) : this.jointPain; }
            set { if (IsManaged) { this.SetRealmIntegerValue<int>(nameof(JointPain), value); } else { this.jointPain = value; RaisePropertyChanged("JointPain"); } }
        }

        /// <summary>
        /// This parameterless constructor is the one RealmHelper.CreateInstance uses, and it leaves
        /// every backing field at its default.
        /// </summary>
        [Preserve]
        public AssessmentEntity()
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
                // The cast assumes the instance is an AssessmentEntity; any other RealmObject
                // throws InvalidCastException. APIID is not copied in this method, because the
                // helper exposes it through TryGetPrimaryKeyValue instead.
                AssessmentEntity obj = (AssessmentEntity)instance;
                // Each block copies one backing field into its property. With skipDefaults false,
                // every field is written. With skipDefaults true, a field still at its default
                // (null, false or 0) is not written. Example: with skipDefaults true, assessmentId
                // null and PatientId "P1", AssessmentId is skipped and Patient_Id is written.
                if (!skipDefaults || obj.assessmentId != null)
                {
                    // Assigning the property from its own field only reaches the database if the
                    // object is already managed. On an unmanaged object, the setter would just
                    // store the same value back into the field and raise PropertyChanged.
                    obj.AssessmentId = obj.assessmentId;
                }
                if (!skipDefaults || obj.PatientId != null)
                {
                    obj.Patient_Id = obj.PatientId;
                }
                if (!skipDefaults || obj.assessmentScore != null)
                {
                    obj.Assessment_Score = obj.assessmentScore;
                }
                // Assessment_Date is written whatever skipDefaults says, so an unset date is
                // stored as default(DateTimeOffset).
                obj.Assessment_Date = obj.assessmentDate;
                // A boolean counts as default when false. With skipDefaults true, a false flag is
                // not written, while a true one is.
                if (!skipDefaults || obj.isTestTakenByHCP != false)
                {
                    obj.Is_Test_Takenby_HCP = obj.isTestTakenByHCP;
                }
                if (!skipDefaults || obj.testTakenBy != null)
                {
                    obj.Test_Takenby = obj.testTakenBy;
                }
                if (!skipDefaults || obj.isOffline != false)
                {
                    obj.IsOffline = obj.isOffline;
                }
                // An integer item counts as default at 0. With skipDefaults true, a real score of
                // 0 is skipped the same way as an unset one, whereas a score of 3 is written.
                if (!skipDefaults || obj.AbdominalPain != 0)
                {
                    obj.Abdominal_pain = obj.AbdominalPain;
                }
                if (!skipDefaults || obj.RegulatingDef != 0)
                {
                    obj.Regulating_Def = obj.RegulatingDef;
                }
                if (!skipDefaults || obj.InterIteration != 0)
                {
                    obj.Inter_Interation = obj.InterIteration;
                }
                if (!skipDefaults || obj.EduWork != 0)
                {
                    obj.Edu_work = obj.EduWork;
                }
                if (!skipDefaults || obj.sleep != 0)
                {
                    obj.Sleep = obj.sleep;
                }
                if (!skipDefaults || obj.energy != 0)
                {
                    obj.Energy = obj.energy;
                }
                if (!skipDefaults || obj.emotions != 0)
                {
                    obj.Emotions = obj.emotions;
                }
                if (!skipDefaults || obj.bodyImage != 0)
                {
                    obj.BodyImage = obj.bodyImage;
                }
                if (!skipDefaults || obj.SexualFunc != 0)
                {
                    obj.Sexual_Func = obj.SexualFunc;
                }
                // This is the last item field; the method returns without writing anything
                // further.
                if (!skipDefaults || obj.jointPain != 0)
                {
                    obj.JointPain = obj.jointPain;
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
                // Returns a new unmanaged instance with all backing fields at their defaults.
                return new AssessmentEntity();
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
                // The key is read through the APIID property, so a managed instance yields the
                // stored key and an unmanaged one yields the backing field.
                AssessmentEntity entity = (AssessmentEntity)instance;
                value = entity.APIID;
                // Returns true in every case, including when APIID is null, so a null key is still
                // reported as present.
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
            // Satisfies IReflectableType by returning the TypeInfo that TypeInfoHelper produces
            // for AssessmentEntity.
            return TypeInfoHelper.GetInfo<AssessmentEntity>();
        }
    }
}
