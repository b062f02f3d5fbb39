/*
 * Provides the Excel reporting service, where only the dynamic report does work:
 * FillDataSetForDynamicReport wraps the measurements and data set in ExcelReports and has it fill
 * the report data set.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport;

namespace Ralsanex.FastReporter.iOLM.ExcelExport
{
    class ExcelReportingService : IExcelReportingServices
    {
        public void BuildExportReportDataBase(List<IMeasurement> list, DataSet ds, string templateName)
        {
        }

        public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
        {
            ExcelReports exr = new ExcelReports(list, ds);
            exr.FillReportDataSet();
        }

        public void ReportPreprocessing(List<IMeasurement> selectedMeasurements)
        { }

        public void ReportPostprocessing()
        { }
    }
}
