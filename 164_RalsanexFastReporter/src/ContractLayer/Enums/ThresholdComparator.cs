using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Comparison applied between a measured value and its threshold.
    /// </summary>
    public enum ThresholdComparator
    {
        [Description("Greater Than")]
        GreaterThen,

        [Description("Greater Than Or Equal To")]
        GreaterThenEqual,

        [Description("Less Than")]
        LessThen,

        [Description("Less Than Or Equal To")]
        LessThenEqual,

        [Description("Equals")]
        Equals,

        // An OFM threshold (171), which its validator judges itself.
        [Description("")]
        None,

        // The comparator a threshold gets when none is named (the PMD plug-in's factory thresholds, 156): the
        // default value, a value above the limit fails.
        [Description("Greater Than")]
        Default = GreaterThen,
        // The names the PPM/OPM plug-in (154) gives the comparators (SmallerLimit: a value below the limit fails;
        // DoesNotApply: no comparison).
        Greater = GreaterThen, GreaterThan = GreaterThen, GreaterEqual = GreaterThenEqual, GreaterThanOrEqual = GreaterThenEqual,
        LessThan = LessThen, LowerThan = LessThen, SmallerLimit = LessThen, LessEqual = LessThenEqual,
        LessThanOrEqual = LessThenEqual, SmallerThanOrEqual = LessThenEqual, DoesNotApply = None
    }
}
