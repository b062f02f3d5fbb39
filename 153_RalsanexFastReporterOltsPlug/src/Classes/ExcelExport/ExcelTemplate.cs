/*
 * Maps a template name to the Excel report exporter that fills the given DataSet from the
 * measurements.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.OltsPlug;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts.Resources;
using Ralsanex.FastReporter.ExcelReports.FTTHReport;

namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    internal class ExcelTemplate
    {
        public static IExcelReportExport GetExcelReportObject(List<IMeasurement> measurementList, DataSet reportDataSet, string templateName)
        {
            IExcelReportExport excelReport = null;

            // The match is exact and case-sensitive. Any name other than the two listed leaves
            // excelReport null, so callers get null for an unknown template.
            switch (templateName)
            {
                case "FTTHReport":
                    excelReport = new FtthReport(measurementList, reportDataSet);
                    break;
                case "FiberCharacterizationExcelReport":
                    excelReport = new FiberCharacterizationExcelReport(measurementList, reportDataSet);
                    break;
            }

            return excelReport;
        }
    }
}
