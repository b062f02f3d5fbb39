/*
 * Builds report data from measurements, either as an array of DataTables or into a DataSet for
 * named tables. It also updates formulas on a report document passed as Object, gets a starter
 * report, handles a selection count over per-type limits, and updates XML for text output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.Contracts.Interfaces
{
    public interface IReportingServices
    {
        DataTable[] BuildReportDataBase(List<IMeasurement> measurements);
        void UpdateFormulas(Object reportDocument);

        void BuildReportDataBase(List<IMeasurement> list, DataSet ds, List<String> tableList);
        /// <summary>
        /// testFile is passed by ref, so the implementation may replace the caller's list.
        /// </summary>
        StarterReportDetails GetStarterReport(ref List<ITestFile> testFile, string reportPath);

        void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData);
        void UpdateXmlDocumentForTextFileOutput(List<IMeasurement> list, XmlDocument xmlDocument);
    }
}
