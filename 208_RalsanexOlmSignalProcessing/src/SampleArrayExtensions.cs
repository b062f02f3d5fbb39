// The sample statistics that files of this library call on an array or list itself (trace.Samples.MaxIndex(a, b),
// losses.Median()) where the OTDR signal processing (219) declares them as DspTools functions: these hand on to them.
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class SampleArrayExtensions
    {
        internal static double Max(this double[] data, int startIndex, int stopIndex)
        {
            return DspTools.Max(data, startIndex, stopIndex);
        }

        internal static int MaxIndex(this double[] data, int startIndex, int stopIndex)
        {
            return DspTools.MaxIndex(data, startIndex, stopIndex);
        }

        internal static double Mean(this double[] data, int startIndex, int stopIndex)
        {
            return DspTools.Mean(data, startIndex, stopIndex);
        }

        internal static double Median(this IEnumerable<double> data)
        {
            return DspTools.Median(data.ToArray());
        }
    }
}
