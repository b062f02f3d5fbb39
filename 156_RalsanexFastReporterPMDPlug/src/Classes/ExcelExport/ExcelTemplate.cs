/*
 * Picks the Excel export object for a report by template name. Two known names map to dedicated
 * fiber characterization exporters, and any other name, including null, falls back to the general
 * ExcelReports exporter. Every branch passes the same measurement list and data set to the chosen
 * constructor.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ComponentSupport;

namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    internal class ExcelTemplate
    {
        public static IExcelReportExport GetExcelReportObject(List<IMeasurement> measurementList, DataSet reportDataSet, string templateName)
        {
            IExcelReportExport excelReportExportObject = null;

            switch (templateName)
            {
                case "FiberCharacterizationExcelReport": excelReportExportObject = new FiberCharacterizationExcelReport(measurementList, reportDataSet); break;
                case "GoogleSpecialFiberCharacterizationExcelReport": excelReportExportObject = new GoogleSpecialFiberCharacterizationExcelReport(measurementList, reportDataSet); break;
                default: excelReportExportObject = new ExcelReports(measurementList, reportDataSet); break; 
            }
            return excelReportExportObject;
        }
    }
}
