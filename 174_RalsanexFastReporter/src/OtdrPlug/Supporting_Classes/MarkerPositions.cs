/*
 * Holds four marker positions as public fields, each with a matching changed flag.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Supporting_Classes
{
    public class MarkerPositions
    {
        public bool SubMarkerAChanged { get; set; }

        public bool MarkerAChanged { get; set; }

        public bool MarkerBChanged { get; set; }

        public bool SubMarkerBChanged { get; set; }

        /// <summary>
        /// Every position starts as NaN, so one that is never assigned reads as NaN rather than 0.
        /// </summary>
        public double MarkerAPosition= double.NaN;

        public double SubMarkerAPosition = double.NaN;

        public double MarkerBPosition = double.NaN;

        public double SubMarkerBPosition = double.NaN;

        /// <summary>
        /// Arguments run from the A side to the B side: sub-marker A, marker A, marker B, then
        /// sub-marker B.
        /// </summary>
        public MarkerPositions(double subMarkerAPosition, double markerAPosition, double markerBPosition , double subMarkerBPosition)
        {
            this.SubMarkerAPosition = subMarkerAPosition;
            this.MarkerAPosition = markerAPosition;
            this.MarkerBPosition = markerBPosition;
            this.SubMarkerBPosition = subMarkerBPosition;
        }

        /// <summary>
        /// All four positions stay NaN and all flags stay false.
        /// </summary>
        public MarkerPositions()
        {
        }
    }
}
