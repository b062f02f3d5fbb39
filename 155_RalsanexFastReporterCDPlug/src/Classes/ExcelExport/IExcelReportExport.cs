/*
 * Contract for exporters that write report rows into a DataSet.
 */
namespace Ralsanex.FastReporter.CDPlug.Classes.ExcelExport
{
    internal interface IExcelReportExport
    {
        void FillReportDataSet();
    }
}
