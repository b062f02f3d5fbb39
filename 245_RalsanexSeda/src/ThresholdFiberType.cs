using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Defines Fiber thresholds type.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    public enum ThresholdFiberType
    {
        /// <summary>
        /// Not yet defined.
        /// </summary>
        [DescriptionAttribute("None")]
        None = 0,
        /// <summary>
        /// Customer defined thresholds.
        /// </summary>
        [DescriptionAttribute("Custom")]
        Custom = 1,
        /// <summary>
        /// Typical.
        /// </summary>
        [DescriptionAttribute("Typical")]
        Typical = 2,

        /// <summary>
        /// Standard thresholds associated with G.652_D.
        /// </summary>        
        [DescriptionAttribute("G.652.D")]
        G_652_D = 3,

        /// <summary>
        /// Standard thresholds associated with G.654_C.
        /// </summary>       
        [DescriptionAttribute("G.654.C")]
        G_654_C = 4,

        /// <summary>
        /// Standard thresholds associated with G.655_D.
        /// </summary>       
        [DescriptionAttribute("G.655.D")]
        G_655_D = 5,

        /// <summary>
        /// Standard thresholds associated with G.657_A.
        /// </summary>       
        [DescriptionAttribute("G.657.A")]
        G_657_A = 6,

        /// <summary>
        /// Thresholds of a reference measurement, shown as customer defined ones.
        /// </summary>
        [DescriptionAttribute("Reference")]
        Reference = 7,
    }
}
