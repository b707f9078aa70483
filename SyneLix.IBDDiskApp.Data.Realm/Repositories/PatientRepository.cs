/*
 * Stores and fetches patient records in a shared Realm instance, mapping between PatientEntity and
 * the Patient DTO with a mapper built in the constructor. Reads return mapped copies, and each
 * write runs in its own transaction and reports success as a bool. Error handling differs by
 * method: the parameterless Get lets exceptions escape, Get by id returns null, and GetAllPatinet
 * returns null instead of a list.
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
    public class PatientRepository : IPatientRepository
    {
        private readonly IMapper _mapper;
        private readonly Realms.Realm _context;

        public PatientRepository(Realms.Realm context)
        {
            _context = context;

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<PatientEntity, Patient>();
                cfg.CreateMap<Patient, PatientEntity>();
            });
            _mapper = config.CreateMapper();
        }


        public IPatient Get()
        {
           // There is no try block here, so an exception from the query or mapping reaches the
           // caller. With several patients stored, only the first one the realm yields is
           // returned.
           var entity = _context.All<PatientEntity>().FirstOrDefault();       
           return _mapper.Map<Patient>(entity);
            
        }

        public IPatient Get(string patinetId)
        {
            try{
                // SingleOrDefault throws if two patients share the id. That lands in the catch,
                // and the method returns null.
                var entity = _context.All<PatientEntity>().Where(p => p.PatientId == patinetId).SingleOrDefault();                    
                return _mapper.Map<Patient>(entity);                     
            }catch(Exception ex){
                string messege = ex.Message;
            }

            return null;
        }

        public IList<IPatient> GetAllPatinet()
        {
            
            IList<IPatient> patients = new List<IPatient>();
            try
            {
                // An empty realm gives an empty list. A failure part-way discards the partial list
                // and returns null.
                var results = _context.All<PatientEntity>();
                foreach (var patinet in results)
                {
                    patients.Add(_mapper.Map<Patient>(patinet));
                }

            }
            catch (Exception ex)
            {
                patients = null;
                string messege = ex.Message;
            }

            return patients;
            
        }

        public bool Remove(string PatinetId)
        {
            bool answer = false;
            try
            {
                using (var transaction = _context.BeginWrite())
                {
                    var patinet = _context.All<PatientEntity>().Where(i => i.PatientId == PatinetId).SingleOrDefault();
                    // If no patient matches, the transaction is disposed uncommitted and false is
                    // returned.
                    if (patinet != null)
                    {
                        _context.Remove(patinet);
                        transaction.Commit();
                        answer = true;
                    }
                }
            }catch(Exception ex){
                string messege = ex.Message;
                answer = false;
            }

            return answer;
            
        }

        public bool RemoveAll()
        {
            bool answer = false;
            try
            {
                using (var transaction = _context.BeginWrite())
                {
                    // Removes only patients; assessments that carry their ids remain.
                    _context.RemoveAll<PatientEntity>();
                    transaction.Commit();
                    answer = true;
                }
            }
            catch (Exception ex)
            {

                string messege = ex.Message;
                answer = false;

            }


            return answer;
                    }

        public bool Save(IPatient patinetInfo)
        {
            bool answer = false;

            try
            {
                using (var transaction = _context.BeginWrite())
                {
                    var pe = _mapper.Map<PatientEntity>(patinetInfo);
                    // Setting update to true makes this an insert-or-replace keyed on the entity's
                    // primary key, so saving an existing patient overwrites it.
                    _context.Add(pe, true);
                    transaction.Commit();
                    answer = true;
                }
            }
            catch (Exception ex)
            {
                string messege = ex.Message;
                answer = false;
            }

            return answer;
        }
    }
}
