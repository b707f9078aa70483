/*
 * Reads and saves the single stored user record; Save reports success.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;

namespace SyneLix.IBDDiskApp.Contracts.LocalDatabase.Repositories
{
    public interface IUserInfoRepository
    {
        IUserInfo Get();
        bool Save(IUserInfo userinfo);
    }
}
