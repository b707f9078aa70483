/*
 * Gives the history screen its assessment data and a few notifying commands. It reads assessments
 * from the local database, either for the stored user or for a given patient id, and returns them
 * oldest first; it also removes one assessment by id. Each command only raises a property-changed
 * notification, so a view listening for that name does the actual work. The public selection lists
 * and dates are plain fields; this class only creates the lists empty so callers can add to them
 * without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core.Validation;
using FluentValidation;
using SyneLix.IBDDiskApp.Core.Models;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class HistoryViewModel : MvxViewModel
    {
        private readonly ILocalDatabaseContext _localDatabaseContext;
        private IMvxCommand _refreshCommand;
        public List<int> selectedRowsList;
        public DateTime firstDate;
        public DateTime secondDate;
        public DateTime thirdDate;
        public List<IAssessment> selectedAssessments;
        public List<IAssessment> selectedTrendAssessment;
        private IMvxCommand _refreshHistoryCommand;
        private IMvxCommand _showComparisionAlertCommand;

        public HistoryViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
            _refreshCommand = new MvxCommand(OnCommandExecuted);
            _refreshHistoryCommand = new MvxCommand(OnRefreshHistoryCommandExecuted);
            _showComparisionAlertCommand = new MvxCommand(OnShowComparisionAlertCommandExectued);
            selectedRowsList = new List<int>();
            selectedAssessments = new List<IAssessment>();
            selectedTrendAssessment = new List<IAssessment>();
        }
        /// <summary>
        /// Raises the name SelectHistoryCommand rather than RefreshCommand, so listeners must watch
        /// for that string.
        /// </summary>
        private void OnCommandExecuted()
        {
            RaisePropertyChanged("SelectHistoryCommand");
        }

        public IMvxCommand RefreshCommand
        {
            get { return _refreshCommand; }
        }

        public IMvxCommand RefreshHistoryCommand
        {
            get { return _refreshHistoryCommand; }
        }

        public IMvxCommand ShowComparisionAlertCommand
        {
            get { return _showComparisionAlertCommand; }
        }


        private void OnShowComparisionAlertCommandExectued()
        {
            RaisePropertyChanged("ShowComparisionAlertCommand");
        }

        private void OnRefreshHistoryCommandExecuted()
        {
            RaisePropertyChanged("RefreshHistoryCommand");
        }

        /// <summary>
        /// With patientID null, the stored user's id is used, and if no user is stored the result
        /// is null, not an empty list. An explicit id is passed straight to the repository.
        /// </summary>
        public List<IAssessment> GetAllAssessmentsFromDB(string patientID = null)
        {
            List<IAssessment> assessementList = null;
            if (patientID == null)
            {
                IUserInfo user = _localDatabaseContext.UserInfoRepository.Get();
                if (user != null)
                {
                    assessementList = _localDatabaseContext.AssessmentRepository.GetAssessments(user.UserId).ToList();
                }
            }else
            {
                assessementList = _localDatabaseContext.AssessmentRepository.GetAssessments(patientID).ToList();
            }
           // Sorts ascending on the DateTime part of Assessment_Date, so the earliest assessment
           // comes first and the offset takes no part in the comparison.
           if(assessementList != null && assessementList.Count > 0) {
                assessementList.Sort((x, y) => DateTime.Compare(x.Assessment_Date.DateTime, y.Assessment_Date.DateTime));
            }
            return assessementList;
        }

        public bool DeleteItemFromDB(string apiid)
        {
            // The repository's boolean is returned unchanged.
            bool statsDelete = _localDatabaseContext.AssessmentRepository.Remove(apiid);
            if (statsDelete)
                return true;
            else
                return false;

        }
    }
}
