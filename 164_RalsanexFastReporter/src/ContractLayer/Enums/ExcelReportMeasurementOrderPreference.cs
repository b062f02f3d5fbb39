using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Which window's ordering the spreadsheet report follows.
    /// </summary>
    public enum ExcelReportMeasurementOrderPreference
    {
        [Description("Use organization from the Matched files window")]
        ByMatchedFilesWindow,

        [Description("Use organization from the Measurements window")]
        ByMeasurementsWindow,
        // Orderings an Excel template names in its configuration sheet (MeasurementOrderPreference).
        ExcelReport,
        LunaReport
    }
}
