/*
 * Comparison operators a threshold applies, each with display text in a DescriptionAttribute.
 * Values run from GreaterThen at 0 through Equals at 4, with None at 5.
 */
using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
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
        None
    }
}
