using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.CDPlug.BL
{
    /// <summary>
    /// Tells the host which matching rule is active and that this plugin allows measurements to be
    /// matched by hand.
    /// </summary>
    internal class FileMatchingInformation : IFileMatchingInformation
    {
        /// <summary>
        /// Gets or sets the current active file matching rule.
        /// </summary>
        public FileMatchingRule CurrentMatchingRule { get; set; }

        /// <summary>
        /// Gets a value indicating whether manual measurement matching is supported.
        /// </summary>
        /// <value>
        ///   Always <c>true</c>.
        /// </value>
        public bool IsManualMeasurementMatchingSupported
        {
            get { return true; }
        }
    }
}
