/*
 * Holds the active file matching rule, which callers can set, and always reports that manual
 * measurement matching is supported.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.OltsPlug.BL
{
    sealed class FileMatchingInformation : IFileMatchingInformation
    {
        public FileMatchingRule CurrentMatchingRule { get; set; }

        public bool IsManualMeasurementMatchingSupported { get { return true; } }
    }
}
