/*
 * Holds the outcome of one area check: the covered area as display text and its verdict.
 */
using Com.Dorlerex.Models.Core;

namespace Ralsanex.FastReporter.Probe.Classes.FIP500.Result
{
    public sealed class AreaCriteriaResult
    {
        public string AreaPercentageString { get; internal set; }

        public Verdict Verdict { get; internal set; }
    }
}
