/*
 * Carries one assessment record as plain settable properties behind IAssessment, with no logic of
 * its own; the identifiers, score and taker are strings, while the ten item fields are integers.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using AutoMapper;
using Realms;
using System;

namespace SyneLix.IBDDiskApp.Data.Realm.DTOs
{
    public class Assessment : IAssessment
    {
        public string APIID { get; set; }
        public string AssessmentId { get; set; }
        public string Patient_Id { get; set; }
        /// <summary>
        /// Stored as a string and not derived from the integer fields below, so nothing here keeps
        /// the two in step.
        /// </summary>
        public string Assessment_Score { get; set; }
        public DateTimeOffset Assessment_Date { get; set; }
        public bool Is_Test_Takenby_HCP { get; set; }
        public string Test_Takenby { get; set; }
        public bool IsOffline { get; set; }


        public int Abdominal_pain { get; set; }

        public int Regulating_Def { get; set; }

        public int Inter_Interation { get; set; }

        public int Edu_work { get; set; }

        public int Sleep { get; set; }

        public int Energy { get; set; }

        public int Emotions { get; set; }

        public int BodyImage { get; set; }

        public int Sexual_Func { get; set; }

        public int JointPain { get; set; }
    }
}
