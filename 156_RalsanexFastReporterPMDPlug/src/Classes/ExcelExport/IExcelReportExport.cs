/*
 * An internal interface whose implementers supply one parameterless method, FillReportDataSet.
 */
namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    interface IExcelReportExport
    {
        void FillReportDataSet();
    }
}
