/*
 * Contract a plug-in implements to feed Excel reports. It fills a DataSet from measurements,
 * optionally for a named template, and offers preprocessing and postprocessing hooks.
 */
using System.Data;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IExcelReportingServices
    {
        void BuildExportReportDataBase(List<IMeasurement> list, DataSet ds, string templateName);

        void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds);

        void ReportPreprocessing(List<IMeasurement> selectedMeasurements);

        void ReportPostprocessing();
    }
}
