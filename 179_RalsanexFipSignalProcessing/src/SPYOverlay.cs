/*
 * Declares an overlay type with a constant dimension correction factor of 1.0.
 */
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing
{
    public class SPYOverlay
    {
        const double DIMENSION_CORRECTION = 1.0;

        public SPYOverlay(ref CmaxV2Measure measure, double transparency)
        {
        }
    }
}
