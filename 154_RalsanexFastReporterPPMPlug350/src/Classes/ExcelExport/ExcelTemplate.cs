/*
 * Creates the Excel report exporter for a set of measurements. GetExcelReportObject ignores the
 * template name and always returns a new ExcelReports built from the given measurement list and
 * report data set.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.PPMPlug350.BL;
using Ralsanex.FastReporter.Common;
using System.Collections.Generic;
using System.Data;

namespace Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport
{
    class ExcelTemplate
    {
        public static IExcelReportExport GetExcelReportObject(List<IMeasurement> measurementList, DataSet reportDataSet, string templateName)
        {
            return new ExcelReports(measurementList, reportDataSet);
        }
    }
}
