/*
 * Holds the current file matching rule. Setting the rule to None also writes None into the shared
 * OTDR properties' automatic matching rule, and any other value leaves that setting unchanged.
 * Manual matching is always reported as supported.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.OtdrPlug.BL
{
    public sealed class FileMatchingInformation : IFileMatchingInformation
    {
        private FileMatchingRule currentMatchingRule;

        public FileMatchingRule CurrentMatchingRule
        {
            get => currentMatchingRule;
            set
            {
                currentMatchingRule = value;

                if (value == FileMatchingRule.None)
                    OtdrProperties.CreateInstance().AutomaticFileMatchingRule = (int)FileMatchingRule.None;
            }
        }

        public bool IsManualMeasurementMatchingSupported => true;
    }
}
