/*
 * Declares Excel export contracts: one fills its report data set in a single call, the other
 * writes one measurement's thresholds, grouped by wavelength, into a table.
 */
namespace Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport
{
    using System.Collections.Generic;
    using System.Data;
    using Ralsanex.FastReporter.ContractLayer;

    /// <summary>
    /// Interface for Excel Export
    /// </summary>
    internal interface IExcelReportExport
    {
        void FillReportDataSet();
    }

    internal interface IThresholdsFilling
    {
        void FillThresholds(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, DataSet reportDataSet, Dictionary<double, List<ThresholdItem>> wavelengthThresholds);
    }
}
