/*
 * Contract for one stored assessment: ids, the patient it belongs to, score, date, who took it, an
 * IsOffline flag and ten integer section values, which the CSV export writes in this same order.
 */
using System;

namespace SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity
{
    public interface IAssessment
    {
        string APIID { get; set; }
        string AssessmentId { get; set; }
        string Patient_Id { get; set; }
        /// <summary>
        /// Kept as text; the CSV export writes it unchanged.
        /// </summary>
        string Assessment_Score { get; set; }
        DateTimeOffset Assessment_Date { get; set; }
        bool Is_Test_Takenby_HCP { get; set; }
        string Test_Takenby { get; set; }
        bool IsOffline { get; set; }
        int Abdominal_pain { get; set; }
        int Regulating_Def { get; set; }
        int Inter_Interation { get; set; }
        int Edu_work { get; set; }
        int Sleep { get; set; }
        int Energy { get; set; }
        int Emotions { get; set; }
        int BodyImage { get; set; }
        int Sexual_Func { get; set; }
        int JointPain { get; set; }
    }
}
