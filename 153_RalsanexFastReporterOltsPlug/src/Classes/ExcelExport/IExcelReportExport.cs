/*
 * Declares one parameterless fill step for an Excel report's data set.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    internal interface IExcelReportExport
    {
         void FillReportDataSet();
    }
}
