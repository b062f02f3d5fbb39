using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Origin of the data.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    public enum DataOrigin
    {
        /// <summary>
        /// Unknown origin.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Dorlerex data.
        /// </summary>
        Dorlerex = 1,

        /// <summary>
        /// GN Nettest data.
        /// </summary>
        GnNetTest = 2,

        /// <summary>
        /// Bellcore 1.00 data.
        /// </summary>
        Bellcore100 = 3,

        /// <summary>
        /// Bellcore 2.00 data.
        /// </summary>
        Bellcore200 = 4,
    }
}
