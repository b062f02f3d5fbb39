/*
 * Holds the file matching rule the caller sets and reads back, and reports manual measurement
 * matching as always supported.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.OlmPlug.BL;

public sealed class FileMatchingInformation : IFileMatchingInformation
{
    public FileMatchingInformation()
    {
    }
    
    public FileMatchingRule CurrentMatchingRule
    {
        get => currentMatchingRule;
        set => currentMatchingRule = value;
    }

    public bool IsManualMeasurementMatchingSupported => true;

    private FileMatchingRule currentMatchingRule;
}
