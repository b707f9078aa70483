/*
 * Wires the Android side of the MvvmCross app: CreateApp supplies the shared core App, and
 * InitializeFirstChance, after the base step, fills the Mvx container with the native services,
 * the Realm database context and the entity types. The application context given to the
 * constructor is passed to the native services that need it.
 */
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Data.Realm;
using SyneLix.IBDDiskApp.Data.Realm.DTOs;
using SyneLix.IBDDiskApp.Droid.Native;

namespace SyneLix.IBDDiskApp.Droid
{
    public class Setup : MvxAppCompatSetup
    {
        readonly Context context;

        public Setup(Context applicationContext) : base(applicationContext)
        {
            context = applicationContext;
        }

        protected override MvxApplication CreateApp()
        {
            return new Core.App();
        }

        protected override void InitializeFirstChance()
        {
            base.InitializeFirstChance();
            // Each of these four registers one ready-built instance, which every resolve of the
            // interface then shares.
            Mvx.RegisterSingleton<IMessenger>(new Messenger());
            Mvx.RegisterSingleton<ILocalizeResources>(new LocalizeResources(context));
            Mvx.RegisterSingleton<INotifier>(new Notifier(context));
            Mvx.RegisterSingleton<ISecurity>(new Security(context));
            // RealmDatabaseContext is built only on the first resolve of ILocalDatabaseContext,
            // and that one instance is reused afterwards.
            Mvx.LazyConstructAndRegisterSingleton<ILocalDatabaseContext, RealmDatabaseContext>();
            // RegisterType gives a new instance on each resolve, unlike the singletons above.
            Mvx.RegisterType<IUserInfo, UserInfo>();
            Mvx.RegisterType<IPatient, Patient>();
            Mvx.RegisterType<IAssessment, Assessment>();
        }
    }
}
