using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Receiver gain mode.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    public enum GainMode
    {
        /// <summary>
        /// Low gain.
        /// </summary>
        Low = 0,

        /// <summary>
        /// Normal gain.
        /// </summary>
        Normal = 1,

        /// <summary>
        /// High gain.
        /// </summary>
        High = 2,

        /// <summary>
        /// Second high gain.
        /// </summary>
        High2 = 3,

        /// <summary>
        /// Third high gain.
        /// </summary>
        High3 = 4,

        /// <summary>
        /// Fourth high gain.
        /// </summary>
        High4 = 5,

        /// <summary>
        /// Differential low gain.
        /// </summary>
        DiffLow = 100,

        /// <summary>
        /// Differential normal gain.
        /// </summary>
        DiffNormal = 101,

        /// <summary>
        /// Differential high gain.
        /// </summary>
        DiffHigh = 102,
    }
}
