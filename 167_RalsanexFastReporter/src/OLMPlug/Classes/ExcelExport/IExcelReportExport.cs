/*
 * Contract with a single step that fills the report data set.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport;

internal interface IExcelReportExport
{
    void FillReportDataSet();
}
