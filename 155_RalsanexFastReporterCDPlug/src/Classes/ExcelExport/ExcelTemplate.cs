/*
 * Picks the Excel report builder for a template name. Two exact, case-sensitive names get
 * dedicated report classes, and any other name, null included, gets the general ExcelReports
 * builder. Every builder gets the same measurement list and data set.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.CDPlug.Classes.ExcelExport
{
    internal class ExcelTemplate
    {
        
        public static IExcelReportExport GetExcelReportObject(List<IMeasurement> measurementList, DataSet reportDataSet, string templateName)
        {
            IExcelReportExport excelReportObject = null;
            switch (templateName)
            {
                case "FiberCharacterizationExcelReport":
                    excelReportObject = new FiberCharacterizationExcelReport(measurementList, reportDataSet);
                    break;
                case "GoogleSpecialFiberCharacterizationExcelReport":
                    excelReportObject = new GoogleSpecialFiberCharacterizationExcelReport(measurementList, reportDataSet);
                    break;   
                default:
                    excelReportObject = new ExcelReports(measurementList, reportDataSet);
                    break;
            }
           
            return excelReportObject;
        }
    }
}
