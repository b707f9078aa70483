/*
 * Two plain data holders with no behaviour. One describes an assessment question with its chosen
 * index, description, colour code and selection flag. The other gathers the strings, dates and
 * colours for an alert showing highest, lowest and three dated values.
 */
using System;

namespace SyneLix.IBDDiskApp.Core.Models
{
    public class AssessmentDataModel
    {
        public int AssessmentID { get; set; }
        public int SelectedIndex { get; set; }
        public string AssessmentQuestion { get; set; }
        public string AssessmentDesc { get; set; }
        public string HexCode { get; set; }
        public bool IsSelected { get; set; }
    }
    public class AssessmentScoreAlertDataModel
    {
        public string highestValue;
        public string highestValueDate;
        public string highestValueHexColor;
        public string lowestValue;
        public string lowestValueDate;
        public string lowestValueHexColor;
        public string alertTitle;
        public string titleColor;
        public string firstValue;
        public string secondValue;
        public string thirdValue;
        /// <summary>
        /// The three dates are DateTime fields, not strings like the value and colour fields beside
        /// them.
        /// </summary>
        public DateTime firstDate;
        public DateTime secondDate;
        public DateTime thirdDate;
        public string firstTextColor;
        public string secondTextColor;
        public string thirdTextColor;
        
    }
}
