/*
 * Carries the measurement pair of a selected fiber to FiberSelected handlers; the pair can only be
 * reassigned inside the assembly.
 */
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    public class FiberSelectedEventArgs
    {
        public MeasurementPair Fiber { get; internal set; }
        public FiberSelectedEventArgs(MeasurementPair pair)
        {
            this.Fiber = pair;
        }
    }
}
