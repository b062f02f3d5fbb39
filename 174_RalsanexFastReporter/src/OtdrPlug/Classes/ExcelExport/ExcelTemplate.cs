/*
 * Maps a template name to an Excel report object built from the measurement list and the report
 * DataSet, so callers pick a report layout by name alone. Three names are recognized, and each
 * constructs its own report class with the same two arguments.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// Class to get OTDR excel report template
    /// </summary>
    public class ExcelTemplate
    {
        /// <summary>
        /// Get excel report template object of perticular template
        /// </summary>
        /// <param name="measurementList">Measurement collection</param>
        /// <param name="excelreportDataSet">DataSet</param>
        /// <returns>Report template</returns>
        public static IExcelReportExport GetExcelReportObject(List<IMeasurement> measurementList, DataSet excelreportDataSet, String templateName)
        {
            IExcelReportExport excelReportExport = null;
            // Matching is exact and case-sensitive. A null or unrecognized name matches no case,
            // so the method returns null and callers must check the result.
            switch (templateName)
            {
                case "SevenTabOtdrReport":
                    excelReportExport = new SevenTabOtdrReport(measurementList, excelreportDataSet);
                    break;
                case "FiberCharacterizationExcelReport":
                    excelReportExport = new FiberCharacterizationExcelReport(measurementList, excelreportDataSet);
                    break;
                case "GoogleSpecialFiberCharacterizationExcelReport":
                    excelReportExport = new GoogleSpecialFiberCharacterizationExcelReport(measurementList, excelreportDataSet);
                    break;
            }
            return excelReportExport;
        }
    }
}
