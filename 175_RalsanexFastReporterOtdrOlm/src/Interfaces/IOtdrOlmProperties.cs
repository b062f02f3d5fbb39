using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.FastReporter.OtdrOlm.Interfaces
{
    /// <summary>
    /// Extend the ISettings interface with custom properties object for otdrs and olms
    /// </summary>
    public interface IOtdrOlmProperties
    {
        /// <summary>
        /// Gets or sets the tolerance used for the element matching
        /// </summary>
        double ElementTolerance { get; set; }

        /// <summary>
        /// Gets or sets the method used to match elements
        /// </summary>
        MatchingType ElementMatchingMethod { get; set; }

        /// <summary>
        /// Gets or sets whether to utilize the FT-Tx view
        /// </summary>
        bool EnableFtTxMode { get; set; }

        /// <summary>
        /// Gets or sets whether to display the virtual Bi-Directional Reference
        /// </summary>
        bool DisplayVirtualBdr { get; set; }
    }
}
