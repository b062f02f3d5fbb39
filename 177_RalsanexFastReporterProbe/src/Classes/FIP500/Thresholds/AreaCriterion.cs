/*
 * Holds one area rule as formatted strings: the allowed covered percentage and the minimum and
 * maximum size limits.
 */
namespace Ralsanex.FastReporter.Probe.Classes.FIP500.Thresholds
{
    public sealed class AreaCriterion
    {
        public string MaxCoveredPercentage { get; internal set; }
        internal string FormattedMaximumSize { get; set; }
        internal string FormattedMinimumSize { get; set; }
    }
}
