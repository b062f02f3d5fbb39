using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// Gives the measurement that others are compared with.
    /// </summary>
    public interface IMeasurementManagementModel
    {
        IMeasurement ReferenceMeasurement { get; }
    }
}
