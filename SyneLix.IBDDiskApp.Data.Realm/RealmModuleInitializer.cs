/*
 * Initialize registers UserInfoEntity, AssessmentEntity and PatientEntity through
 * RealmSchema.AddDefaultTypes, so realms opened without an explicit class list include them.
 */
using SyneLix.IBDDiskApp.Data.Realm.Entities;
using Realms.Schema;

#pragma warning disable 1591

class RealmModuleInitializer {
    public static void Initialize() {
        RealmSchema.AddDefaultTypes(
                                typeof(UserInfoEntity),
                                typeof(AssessmentEntity),
                                typeof(PatientEntity)
                         );
    }
}

#pragma warning restore 1591
