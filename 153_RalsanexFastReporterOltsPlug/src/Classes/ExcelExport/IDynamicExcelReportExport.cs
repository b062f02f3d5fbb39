/*
 * Declares two settable display flags for a dynamic Excel report export.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    interface IDynamicExcelReportExport
    {
        bool DisplayOnlyMatchedMeasurements { get; set; }
        bool DisplayGraphPerMeasurement { get; set; }
    }
}
