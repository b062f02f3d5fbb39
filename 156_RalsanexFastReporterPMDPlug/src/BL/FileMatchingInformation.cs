/*
 * Reports, through the matching-information contract, a settable current file matching rule and
 * that manual measurement matching is always supported.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.PMDPlug.BL
{
    internal class FileMatchingInformation : IFileMatchingInformation
    {
        #region IFileMatchingInformation Members

        public FileMatchingRule CurrentMatchingRule { get; set; }

        public bool IsManualMeasurementMatchingSupported { get { return true; } }

        #endregion
    }
}
