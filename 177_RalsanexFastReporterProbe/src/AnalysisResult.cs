/*
 * Holds one analysis entry: an index, its verdict and a count.
 */
using Com.Dorlerex.Models.Core;

namespace Ralsanex.FastReporter.Probe
{
    public class AnalysisResult
    {
        public int Index { get; set; }
        public Verdict Verdict { get; set; }
        public int Count { get; set; }
    }
}
