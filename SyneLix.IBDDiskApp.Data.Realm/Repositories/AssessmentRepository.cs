/*
 * Reads and writes assessment records in a shared Realm instance, converting between stored
 * AssessmentEntity objects and Assessment DTOs with an AutoMapper mapper built per repository.
 * Lookups by assessment id, API id or patient id return mapped copies rather than live Realm
 * objects. Each write opens its own transaction, and most methods catch failures and report them
 * as false or null instead of throwing. The Realm instance comes from the caller, so calls must
 * come from the thread that created it.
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
    public class AssessmentRepository : IAssessmentRepository
    {
        private IMapper _mapper;
        private readonly Realms.Realm _context;

        public AssessmentRepository(Realms.Realm context)
        {
            _context = context;

            // The map runs both ways, so Save can turn a DTO into an entity and the getters can
            // turn entities back.
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Assessment, AssessmentEntity>();
                cfg.CreateMap<AssessmentEntity, Assessment>();
            });

            _mapper = config.CreateMapper();
        }

        public IAssessment Get()
        {
            try
            {
                // Returns whichever assessment the realm yields first. With none stored, the
                // mapper is given null.
                var entity = _context.All<AssessmentEntity>().FirstOrDefault();
                return _mapper.Map<Assessment>(entity);
            }
            catch
            {
                return null;
            }
        }

        public IEnumerable<IAssessment> GetUnsyncedItems {
            get {
                // Each read of this property runs the query again and builds a new list of mapped
                // copies of the assessments flagged IsOffline.
                var result = _context.All<AssessmentEntity>().Where(i => i.IsOffline == true);
                var list = new List<IAssessment>();
                foreach (var item in result)
                {
                    var mappedItem = _mapper.Map<Assessment>(item);
                    list.Add(mappedItem);
                }
                return list;
            }
        }

        public IAssessment GetAssessment(string assessmentId)
        {
            Assessment assess = null;
            try{
                // SingleOrDefault throws when two entities share the id. The catch turns that,
                // like any other failure, into null.
                var model = _context.All<AssessmentEntity>().Where(i => i.AssessmentId == assessmentId).SingleOrDefault();
                assess = _mapper.Map<Assessment>(model);
            }catch(Exception){
                assess = null;
            }
            return assess;
        }

        public IEnumerable<IAssessment> GetAssessments(string patientId)
        {
            var result = new List<IAssessment>();
            // There is no try block here, so query or mapping errors reach the caller. No match
            // gives an empty list.
            var assessments =  _context.All<AssessmentEntity>().Where(i => i.Patient_Id == patientId);
            foreach(var item in assessments){
                var mappedItem = _mapper.Map<Assessment>(item);
                result.Add(mappedItem);
            }

            return result;
        }

        public IAssessment GetLatestAssessment(string apiId){
            Assessment assess = null;
            try{
                // Matches on APIID only, with no date or ordering applied.
                var model = _context.All<AssessmentEntity>().Where(i => i.APIID == apiId).SingleOrDefault();
                assess = _mapper.Map<Assessment>(model);
            }catch(Exception ex){
                string messege = ex.Message;
                assess = null;
            }
            return assess;
        }

        public bool Save(IAssessment assessment)
        {
            bool answer = false;
            try
            {
                using (var transaction = _context.BeginWrite())
                {
                    var assess = _mapper.Map<AssessmentEntity>(assessment);
                    // With update set to true, an existing entity with the same primary key is
                    // overwritten rather than rejected.
                    _context.Add(assess, true);
                    transaction.Commit();
                    answer = true;
                }
            }catch(Exception ex){
                string messege = ex.Message;
                answer = false;
            }

            return answer;
        }

        public bool Remove(string apiId)
        {
            bool answer = false;
            try
            {
                using (var transaction = _context.BeginWrite())
                {
                    var assess = _context.All<AssessmentEntity>().Where(i => i.APIID == apiId).SingleOrDefault();
                    // When no entity matches, the transaction is disposed without Commit, so
                    // nothing changes and false is returned.
                    if (assess != null)
                    {
                        _context.Remove(assess);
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

        public bool RemoveAllAssessments(string PatientID)
        {
            bool answer = false;
            try
            {
                using (var transaction = _context.BeginWrite())
                {
                    // ToList fixes the set of matches before any of them is removed.
                    var asses = _context.All<AssessmentEntity>().Where(i => i.Patient_Id == PatientID).ToList();
                    foreach (var assesItem in asses)
                    {
                        if (assesItem != null)
                        {
                            _context.Remove(assesItem);
                            answer = true;
                        }
                    }
                    // Commit happens only if at least one assessment was removed. For a patient
                    // with none, the method returns false and the empty transaction is discarded.
                    if (answer)
                    {
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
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
                using(var transaction = _context.BeginWrite()){
                   // Deletes every assessment of every patient.
                   _context.RemoveAll<AssessmentEntity>();
                    transaction.Commit();
                    answer = true;
                }
            }catch(Exception ex){

                string messege = ex.Message;
                answer = false;

            }
         

            return answer;
        }
}
}
