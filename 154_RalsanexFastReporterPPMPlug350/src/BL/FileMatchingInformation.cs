/*
 * Holds the file-matching settings for this plugin: a settable current matching rule with no logic
 * of its own, and a flag that always reports manual measurement matching as supported.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.PPMPlug350.BL
{
    sealed class FileMatchingInformation : IFileMatchingInformation
    {
        #region IFileMatchingInformation Members

        public Ralsanex.FastReporter.ContractLayer.Enums.FileMatchingRule CurrentMatchingRule
        {
            get;
            set;
        }

        public bool IsManualMeasurementMatchingSupported
        {
            get { return true; }
        }

        #endregion
    }
}
