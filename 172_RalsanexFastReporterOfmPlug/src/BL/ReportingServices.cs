/*
 * Provides the OFM plug's reporting hooks, where only the dynamic report and the starter report do
 * real work. FillDataSetForDynamicReport fills one DataSet with tabular data and then graph data
 * from the same measurement list. GetStarterReport flags the view controller for a virtual files
 * report before naming a fixed system Excel template. The other methods are empty or return null,
 * so the host receives no data tables from BuildReportDataBase.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml;

using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Ofm.Reporting;

namespace Ralsanex.FastReporter.OfmPlug.BL
{
    internal sealed class ReportingServices : IExcelReportingServices, IReportingServices
    {
        #region Public Methods
        public DataTable[] BuildReportDataBase(List<IMeasurement> measurements) => null;

        public void BuildReportDataBase(List<IMeasurement> list, DataSet ds, List<string> tableList)
        {
            // Not supported
        }

        public void BuildExportReportDataBase(List<IMeasurement> list, DataSet ds, string templateName)
        {
            // Not supported
        }

        public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
        {
            // Both fillers write into the same caller-owned DataSet, first the Excel report tables
            // and then the graph data, from the same measurement list.
            ExcelReporting.FillReportDataSet(list, ds);
            GraphReporting.FillGraphDataSet(list, ds);
        }

        public void UpdateXmlDocumentForTextFileOutput(List<IMeasurement> list, XmlDocument xmlDocument)
        {
            // Not supported
        }

        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
            // Not supported
        }

        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFiles, string reportPath)
        {
            // This is set before returning, so the view controller already treats the report as
            // built from virtual files; testFiles and reportPath are not read.
            ServiceRepository.HaViewControllerService.IsVirtualFilesReport = true;
            // The template is a fixed relative path to a known system report, whatever report path
            // the caller supplied.
            return new StarterReportDetails(@"\English\OFM\OFM.xls", StarterReportType.KnownReportFromSystem);
        }

        public void ReportPreprocessing(List<IMeasurement> selectedMeasurements)
        {
            // Nothing to do for OFM plug here
        }

        public void ReportPostprocessing()
        {
            // Nothing to do for OFM plug here
        }

        public void UpdateFormulas(object reportDocument)
        {
            // No DEV EXpress formulas in the report
        }
        #endregion
    }
}
