using System.Collections.Generic;
using System.Data;
using System.Xml;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts.Interfaces;

namespace Ralsanex.FastReporter.CDPlug
{
    /// <summary>
    /// The CD plug-in's report services, as the PMD plug-in's: the starter report of a CD file is the combined
    /// CD + PMD template; the CD measurements fill the report database as the PMD ones do (160's
    /// CdPmdReportDataBase), and the plug-in sets no limit on how many a report takes.
    /// </summary>
    internal sealed class ReportingServices : IReportingServices
    {
        public DataTable[] BuildReportDataBase(List<IMeasurement> measurements)
        {
            return null;
        }

        public void BuildReportDataBase(List<IMeasurement> list, DataSet ds, List<string> tableList)
        {
            CdPmdReportDataBase.Fill(list, ds, tableList, "CD");
        }

        public void UpdateFormulas(object reportDocument)
        {
        }

        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFile, string reportPath)
        {
            var activeTestFile = testFile[0];
            return activeTestFile is CDFile || activeTestFile is SedaFile || activeTestFile is BaseSedaXFile
                ? new StarterReportDetails(@"\English\Combined Report\CD + PMD.xls", StarterReportType.KnownReportFromSystem)
                : new StarterReportDetails(string.Empty, StarterReportType.TemplateNotFound);
        }

        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
        }

        public void UpdateXmlDocumentForTextFileOutput(List<IMeasurement> list, XmlDocument xmlDocument)
        {
        }
    }
}
