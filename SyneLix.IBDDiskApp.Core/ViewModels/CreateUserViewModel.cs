/*
 * Saves a PIN for a professional (HCP) user in the local database. It updates the existing user
 * record if there is one, or creates a new record with a fresh GUID as its ID.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using MvvmCross.Platform;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class CreateUserViewModel : MvxViewModel
    {
		readonly ILocalDatabaseContext _localDatabaseContext;

        string _pin;
        public string Pin
        {
            get { return _pin; }
            set { _pin = value; }
        }

        public CreateUserViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
        }

        /// <summary>
        /// Returns the repository's save result, or false on any exception. The method contains no
        /// await, so it runs to completion on the caller's thread. Pin is set before the try block,
        /// so it keeps the new value even when saving fails.
        /// </summary>
        public async Task<bool> SaveHCPData(string pin)
        {
            Pin = pin;
            try
            {
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user == null)
                {
                    // Mvx.Resolve gets the entity implementation from the IoC container, and the
                    // new GUID gives the record an ID before its first save.
                    user = Mvx.Resolve<IUserInfo>();
                    user.UserId = Guid.NewGuid().ToString();
                }
                user.PIN = Pin;
                user.UserType = "HCP";

                bool pinSaved = _localDatabaseContext.UserInfoRepository.Save(user);

                if (pinSaved)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
