namespace SyneLix.IBDDiskApp.Droid.Pdf
{
    /// <summary>
    /// A point of the disk chart (label position of a score), in view or PDF page coordinates.
    /// </summary>
    public class Point
    {
        /// <summary>
        /// These are plain mutable fields; the caller decides which coordinate space they are in.
        /// </summary>
        public float x;
        public float y;

        public Point(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
