namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// This class stores the graph datapoints
    /// </summary>
    internal sealed class GraphCoordinates
    {
        /// <summary>
        /// This will create new graph coordinates with given values.
        /// </summary>
        /// <param name="xMax"></param>
        /// <param name="xMin"></param>
        /// <param name="yMax"></param>
        /// <param name="yMin"></param>
        internal GraphCoordinates(double xMax, double xMin, double yMax, double yMin)
        {
            XMax = xMax;
            YMax = yMax;
            XMin = xMin;
            YMin = yMin;
        }
        /// <summary>
        /// This will create new graph coordinates.
        /// </summary>
        internal GraphCoordinates()
        {
            // NaN marks coordinates that have not been set; IsValid reports false until all four
            // values are real numbers.
            XMax = double.NaN;
            YMax = double.NaN;
            XMin = double.NaN;
            YMin = double.NaN;
        }
        /// <summary>
        /// Checks whether the graph coordinates are valid
        /// </summary>
        /// <returns></returns>
        internal bool IsValid()
        {
            return !(double.IsNaN(XMax) || double.IsNaN(XMin) || double.IsNaN(YMax) || double.IsNaN(YMin));
        }
        internal double XMax
        {
            get;
        }

        internal double XMin
        {
            get;
        }

        internal double YMax
        {
            get;
        }

        internal double YMin
        {
            get;
        }
        /// <summary>
        /// Exact double comparison is used, and two NaN values are never equal, so two unset
        /// instances do not compare equal. GetHashCode is not overridden to match.
        /// </summary>
        public override bool Equals(object obj)
        {
            GraphCoordinates other = obj as GraphCoordinates;
            if (other == null)
                return false;

            if (this.XMax == other.XMax && this.XMin == other.XMin && this.YMax == other.YMax && this.YMin == other.YMin)
                return true;

            return false;
        }
    }    
}
