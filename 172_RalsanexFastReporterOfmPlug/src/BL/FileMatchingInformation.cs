/*
 * Reports file-matching capabilities for the OFM plug: a settable current matching rule, and a
 * fixed true for manual measurement matching.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Ofm.BL;

namespace Ralsanex.FastReporter.OfmPlug.BL
{
    internal sealed class FileMatchingInformation : IFileMatchingInformation
    {
        public FileMatchingRule CurrentMatchingRule { set; get; }

        public bool IsManualMeasurementMatchingSupported => true;
    }
}
