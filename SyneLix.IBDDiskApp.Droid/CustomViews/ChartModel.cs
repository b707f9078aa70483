using System;
using SyneLix.IBDDiskApp.Droid.Pdf;

namespace SyneLix.IBDDiskApp.Droid.CustomViews
{
    /// <summary>
    /// One of the ten sections of the disk chart, keyed in Chart by its start angle (0, 36, ..., 324).
    /// </summary>
    public class ChartModel
    {
        /// <summary>
        /// Colour resource id of the section.
        /// </summary>
        public int FillColor { get; set; }

        /// <summary>
        /// Section label.
        /// </summary>
        public string SectionValue { get; set; }

        /// <summary>
        /// Three scores of the section; each goes with the date of the same prefix (HighScoreDate
        /// and so on) and the position of the same prefix (HighPoint and so on).
        /// </summary>
        public int HighScore { get; set; }
        public int LowScore { get; set; }
        public int ThirdScore { get; set; }

        /// <summary>
        /// DateTime is a value type, so a date never set is DateTime.MinValue, not null.
        /// </summary>
        public DateTime HighScoreDate { get; set; }
        public DateTime LowScoreDate { get; set; }
        public DateTime ThirdScoreDate { get; set; }

        /// <summary>
        /// Positions of the scores, set by Chart while drawing.
        /// </summary>
        public Point HighPoint { get; set; }
        /// <summary>
        /// Point is the Pdf namespace type, not Android.Graphics.Point.
        /// </summary>
        public Point LowPoint { get; set; }
        public Point ThirdPoint { get; set; }
    }
}
