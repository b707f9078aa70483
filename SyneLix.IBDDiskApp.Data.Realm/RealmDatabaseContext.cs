/*
 * Opens one encrypted Realm instance and passes it to three lazily created repositories for user
 * info, assessments and patients, so every repository reads and writes through that same instance.
 * The database key comes from the resolved ISecurity service. Without a key, no instance is opened
 * and a message is shown instead. ClearDatabase empties all three entity tables in one write
 * transaction.
 */
using System;
using MvvmCross.Platform;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Repositories;
using SyneLix.IBDDiskApp.Data.Realm.Repositories;
using Realms;
using SyneLix.IBDDiskApp.Data.Realm.Entities;
using SyneLix.IBDDiskApp.Contracts.Native;


namespace SyneLix.IBDDiskApp.Data.Realm
{
    public class RealmDatabaseContext : ILocalDatabaseContext
    {
        private readonly Realms.Realm _context;
        public IUserInfoRepository _UserInfoRepository;
        public IAssessmentRepository _AssessmentRepository;
        public IPatientRepository _PatientRepository;

        public RealmDatabaseContext()
        {
            byte[] DBkey = Mvx.Resolve<ISecurity>().GetDatabaseKey();
            if(DBkey != null){
                // DefaultConfiguration is static, so the key set here also applies to any other
                // code that opens the default configuration.
                Realms.RealmConfiguration.DefaultConfiguration.EncryptionKey = DBkey;
                _context = Realms.Realm.GetInstance(Realms.RealmConfiguration.DefaultConfiguration);
            }
            else
            {
                // In this branch _context stays null, and any repository built later receives that
                // null instance.
                Mvx.Resolve<IMessenger>().ShowMessage("error", "Unable to establish local database", "OK", null);
            }
         
        }

        public IUserInfoRepository UserInfoRepository
        {
            get
            {
                // The repository is created on first access and cached, so repeated gets return
                // the same object.
                if (_UserInfoRepository == null)
                {
                    _UserInfoRepository = new UserInfoRepository(_context);
                }
                return _UserInfoRepository;
            }
        }

        public IAssessmentRepository AssessmentRepository
        {

            get
            {
                if (_AssessmentRepository == null)
                {
                    _AssessmentRepository = new AssessmentRepository(_context);
                }
                return _AssessmentRepository;
            }
        }

        public IPatientRepository PatientRepository
        {

            get
            {
                if (_PatientRepository == null)
                {
                    _PatientRepository = new PatientRepository(_context);
                }
                return _PatientRepository;
            }
        }

        public bool ClearDatabase()
        {
            bool answer = false;
            try
            {
                // All three removals share one transaction. If any step throws, the transaction is
                // disposed uncommitted, nothing is deleted and the method returns false.
                using (var trans = _context.BeginWrite())
                {
                    _context.RemoveAll<UserInfoEntity>();
                    _context.RemoveAll<AssessmentEntity>();
                    _context.RemoveAll<PatientEntity>();

                    trans.Commit();
                    answer = true;
                }  
            }catch(Exception ex){
                var messege = ex.Message;
            }

            return answer;
        }

    }
}
