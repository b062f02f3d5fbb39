using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Sweep phase order.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    public enum SweepPhaseOrder
    {
        /// <summary>
        /// One phase.
        /// </summary>
        Phase1,
        /// <summary>
        /// Two phases (Phase 0,1).
        /// </summary>
        Phase2_01,
        /// <summary>
        /// Four phases (Phase 0,2,1,3).
        /// </summary>
        Phase4_0213,
        /// <summary>
        /// Eight phases (Phase 0, 4, 1, 5, 2, 6, 3, 7).
        /// </summary>
        Phase8_04152637,
        /// <summary>
        /// Sixteen phases (Phase 0, 8, 1, 9).
        /// </summary>
        Phase16_0819
    }
}
