// The fiber dilatation estimate and correction of the node analysis, which its files call and no file declares: written
// from their callers (TraceComparator, AdjustInputBaselineForDilatation) on ApplyFactorToPositions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public partial class OlmNodeAnalysis
    {
        /// <summary>
        /// Estimates the dilatation factor between two element sets, the factor by which the measured positions are
        /// the reference positions stretched: each pair of a reference and a measured element votes for the factor
        /// of their positions, within 1 plus or minus 100 times maxSlopeError; the factor that places the most
        /// measured elements within their tolerance (their events' position tolerance, at least the position times
        /// maxSlopeError) of a reference element wins. NaN when fewer than two elements agree.
        /// </summary>
        public static double HoughLite(IEnumerable<BaseLinkElement> reference, IEnumerable<BaseLinkElement> measure, double maxSlopeError)
        {
            List<BaseLinkElement> references = reference.Where(le => le.Position > 0).ToList();
            List<double> measured = measure.Where(le => le.Position > 0).Select(le => le.Position).ToList();
            double bestFactor = double.NaN;
            int bestVotes = 1;
            foreach (BaseLinkElement r in references)
            {
                foreach (double m in measured)
                {
                    double factor = m / r.Position;
                    if (Math.Abs(factor - 1.0) > 100 * maxSlopeError)
                    {
                        continue;
                    }
                    int votes = 0;
                    foreach (BaseLinkElement other in references)
                    {
                        double tolerance = Math.Max(other.Position * maxSlopeError, other.PhysicalEvents.Count > 0 ? other.PhysicalEvents.Max(ope => ope.PositionTolerance) : 0);
                        if (measured.Any(p => Math.Abs(p - other.Position * factor) <= tolerance))
                        {
                            votes++;
                        }
                    }
                    if (votes > bestVotes || (votes == bestVotes && !double.IsNaN(bestFactor) && Math.Abs(factor - 1) < Math.Abs(bestFactor - 1)))
                    {
                        bestVotes = votes;
                        bestFactor = factor;
                    }
                }
            }
            return bestFactor;
        }

        /// <summary>
        /// Brings the positions of the measure's elements to the reference's scale when a dilatation is found between
        /// them; a recovery (autoDetect) tries again with ten times the tolerance when the first estimate finds none.
        /// </summary>
        private static void CorrectDilatation(OlmMeasurement measure, OlmMeasurement reference, bool autoDetect)
        {
            if (measure == null || reference == null)
            {
                return;
            }
            double factor = HoughLite(reference.LinkElements.GetLinkElementsEnumerator(false), measure.LinkElements.GetLinkElementsEnumerator(false), 0.0001);
            if (double.IsNaN(factor) && autoDetect)
            {
                factor = HoughLite(reference.LinkElements.GetLinkElementsEnumerator(false), measure.LinkElements.GetLinkElementsEnumerator(false), 0.001);
            }
            if (!double.IsNaN(factor))
            {
                ApplyFactorToPositions(measure.LinkElements.GetLinkElementsEnumerator(true).ToList(), factor);
            }
        }
    }
}
