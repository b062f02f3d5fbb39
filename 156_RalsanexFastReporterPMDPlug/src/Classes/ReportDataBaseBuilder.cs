using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.PMDPlug.Classes
{
    /// <summary>
    /// Fills the report database of a report template with the PMD measurements (160's CdPmdReportDataBase).
    /// </summary>
    internal sealed class ReportDataBaseBuilder
    {
        internal void BuildDb(List<IMeasurement> measurements, DataSet ds, List<string> tableList)
        {
            CdPmdReportDataBase.Fill(measurements, ds, tableList, "PMD");
        }
    }
}
