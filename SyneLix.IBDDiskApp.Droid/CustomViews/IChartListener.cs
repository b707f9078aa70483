namespace SyneLix.IBDDiskApp.Droid.CustomViews
{
    /// <summary>
    /// Called when a section of the Chart is tapped.
    /// </summary>
    public interface IChartListener
    {
        /// <summary>
        /// Receives the ChartModel of the section that was tapped.
        /// </summary>
        void OnClickSection(ChartModel model);
    }
}
