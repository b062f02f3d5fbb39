using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// Match definition between the file and the measurements
    /// </summary>
    public interface IFileMatchingInformation
    {
        /// <summary>
        /// Determine what is the current matching rule
        /// </summary>
        FileMatchingRule CurrentMatchingRule { get; set; }

        /// <summary>
        /// Determine if the measurement manual matching is supported
        /// </summary>
        bool IsManualMeasurementMatchingSupported { get; }
    }
}
