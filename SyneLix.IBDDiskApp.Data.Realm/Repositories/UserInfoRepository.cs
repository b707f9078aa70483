/*
 * Keeps the app's user record in a shared Realm instance, mapping between UserInfoEntity and the
 * UserInfo DTO. Save replaces the stored user when a different user id arrives, so the table
 * normally holds only the current user. Get returns the first stored record, or null on failure.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using AutoMapper;
using Realms;
using SyneLix.IBDDiskApp.Data.Realm.Entities;
using SyneLix.IBDDiskApp.Data.Realm.DTOs;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Repositories;

namespace SyneLix.IBDDiskApp.Data.Realm.Repositories
{
    public class UserInfoRepository : IUserInfoRepository
    {
        private readonly IMapper _mapper;
        private readonly Realms.Realm _context;

        public UserInfoRepository(Realms.Realm context)
        {
            _context = context;

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<UserInfoEntity, UserInfo>();               
                cfg.CreateMap<UserInfo, UserInfoEntity>();
            });

            _mapper = config.CreateMapper();
        }

        public IUserInfo Get()
        {
            try
            {             
                var entity = _context.All<UserInfoEntity>().FirstOrDefault();       
                return _mapper.Map<UserInfo>(entity);
            }
            catch
            {
                return null;
            }
        }

        public bool Save(IUserInfo userinfo)
        {
            bool answer = false;
            try
            {
              using (var transaction = _context.BeginWrite())
              {

                // An empty or null UserId skips the replacement check and goes straight to the
                // upsert below.
                if (!String.IsNullOrEmpty(userinfo.UserId))
                {
                  var currentInfo = _context.All<UserInfoEntity>().FirstOrDefault();

                     // With the same id, the old entity is kept and then overwritten by the
                     // upsert. With a different id, it is deleted first in the same transaction,
                     // so the swap commits or rolls back as one.
                     if (currentInfo != null && !currentInfo.UserId.Equals(userinfo.UserId))
                     {
                        _context.Remove(currentInfo);
                     }
                }

                var entity = _mapper.Map<UserInfoEntity>(userinfo);
                _context.Add(entity, true);

                transaction.Commit();
                answer = true;
               }
            }catch(Exception){
                answer = false;
            }

            return answer;
        }
    }
}
