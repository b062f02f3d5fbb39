/*
 * Single-method contract for filling the report data set.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    public interface IExcelReportExport
    {
        void FillReportDataSet();
    }
}
