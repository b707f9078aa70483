using System;
using System.Collections.Generic;
using System.Linq;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using MvvmCross.Core.ViewModels;
using System.Linq.Expressions;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using System.Globalization;

namespace  SyneLix.IBDDiskApp.Core.ViewModels
{
    public class DateComparisonViewModel : MvxViewModel
    {



        #region Private Variables

        private readonly ILocalDatabaseContext _localDatabaseContext;
        private string _RecentDate, _PastDate, _OldDate;
        #endregion

        #region Constructor

        public DateComparisonViewModel(ILocalDatabaseContext localDatabaseContext)
        {

            _localDatabaseContext = localDatabaseContext;

        }


        #endregion
        #region Properties

        public string PatientName { get; set; }
        public string FirstName { get; set; }
        public string RecentDate { get { return _RecentDate; } set { _RecentDate = value; RaisePropertyChanged(() => RecentDate); } }
        public string PatientID { get; set; }
        public string GraphPatientID { get; set; }
        public string PastDate { get { return _PastDate; } set { _PastDate = value; RaisePropertyChanged(() => PastDate); } }
        public string OldDate { get { return _OldDate; } set { _OldDate = value; RaisePropertyChanged(() => OldDate); } }

        #endregion
        #region Database operation

        public List<IAssessment> GetAllAssessmentsFromDB(string patientID = null)
        {
            List<IAssessment> temp = null;
            if (patientID == null)
            {
                var userInfo = _localDatabaseContext.UserInfoRepository.Get();
                if (userInfo != null)
                {
                    temp = _localDatabaseContext.AssessmentRepository.GetAssessments(userInfo.UserId).ToList();
                }
            }
            else
            {
                temp = _localDatabaseContext.AssessmentRepository.GetAssessments(patientID).ToList();
            }
            return temp;


        }

     
       public   void LoadPatientProfile()
        {
            try
            {
                if (Core.Classes.AppSettings.UserType == "HCP")
                { 
                    var userdata = _localDatabaseContext.PatientRepository.Get(this.PatientID);

                    if (userdata != null)
                    {
                        if (userdata.FirstName != null && userdata.LastName != null &&
                            !userdata.LastName.Equals("") && !userdata.FirstName.Equals(""))
                        {
                            GraphPatientID = userdata.PatientId;
                            PatientName = userdata.FirstName + " " + userdata.LastName;
                            FirstName = userdata.FirstName;
                        }
                        else if (userdata.FirstName != null && !userdata.FirstName.Equals(""))
                        {
                            GraphPatientID = userdata.PatientId;
                            PatientName = userdata.FirstName;
                            FirstName = userdata.FirstName;
                        }
                        else if (userdata.LastName != null && !userdata.LastName.Equals(""))
                        {
                            GraphPatientID = userdata.PatientId;
                            PatientName = userdata.LastName;
                            FirstName = userdata.LastName;
                        }
                        else
                        {
                            GraphPatientID = "";
                            PatientName = userdata.PatientId;
                            FirstName = userdata.PatientId;
                        }

                        if (userdata.DOB != null)
                        {
                            DateTime.TryParseExact(userdata.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt);
                            if (dt > DateTime.MinValue)
                            {
                                if (userdata.FirstName != null && userdata.LastName != null &&
                                    !userdata.LastName.Equals("") && !userdata.FirstName.Equals(""))
                                {
                                    PatientName = userdata.FirstName + " " + userdata.LastName + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";
                                }
                                else if (userdata.FirstName != null && !userdata.FirstName.Equals(""))
                                {
                                    PatientName = userdata.FirstName + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";

                                }
                                else if (userdata.LastName != null && !userdata.LastName.Equals(""))
                                {
                                    PatientName = userdata.LastName + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";

                                }
                                else
                                {
                                    PatientName = userdata.PatientId + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";

                                }
                            }
                        }
                    }
                }
                else
                {
                    var yourdata = _localDatabaseContext.UserInfoRepository.Get();
                    if (yourdata != null)
                    {

                        GraphPatientID = "";

                        PatientName = yourdata.FirstName + " " + yourdata.LastName;

                        if (yourdata.DOB != null)
                        {
                            DateTime.TryParseExact(yourdata.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt);
                            if (dt > DateTime.MinValue)
                            {
                                PatientName = yourdata.FirstName + " " + yourdata.LastName + "(" + HelperMethods.GetCurrentAge(dt).ToString() + ")";
                            }
                        }

                        FirstName = yourdata.FirstName;
                    }
                }
            }
            catch (Exception)
            {
            }
        }






        #endregion
       

    }
}
