/*
 * Holds the matching rule chosen for files and reports that manual measurement matching is
 * supported.
 */
namespace Ralsanex.FastReporter.ProbePlug.BL
{
    using ContractLayer;
    using ContractLayer.Enums;

    internal sealed class FileMatchingInformation : IFileMatchingInformation
    {
        public FileMatchingRule CurrentMatchingRule { get; set; }

        public bool IsManualMeasurementMatchingSupported => true;
    }
}
