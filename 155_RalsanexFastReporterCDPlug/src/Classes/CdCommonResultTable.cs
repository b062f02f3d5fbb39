using System;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.CdPlug.Classes
{
    /// <summary>
    /// The columns that the CD result tables of both file kinds share (CD 5800 files in BuildCDResultTable,
    /// SEDA X files in CdXResultTable): each a ResultDataColumn with its digits, unit and thresholds.
    /// </summary>
    internal static class CdCommonResultTable
    {
        internal static void BuildWavelengthColumn(ResultDataTable cdResultData, string columnName, ushort significantDigit)
        {
            BuildCdTableColumn(cdResultData, columnName, typeof(double), significantDigit, "nm", null);
        }

        /// <summary>
        /// The dispersion column, judged against the dispersion thresholds (none when null).
        /// </summary>
        internal static void BuildDispersionColumn(ResultDataTable cdResultData, ushort significantDigit, ThresholdItemCollection dispersion)
        {
            BuildCdTableColumn(cdResultData, Resource.DispersionName, typeof(double), significantDigit, "ps/nm", dispersion);
        }

        internal static void BuildDispersionCoefficientColumn(ResultDataTable cdResultData, string columnName, ushort significantDigit)
        {
            BuildCdTableColumn(cdResultData, columnName, typeof(double), significantDigit, "ps/(nm*km)", null);
        }

        internal static void BuildFittedRgdColumn(ResultDataTable cdResultData, string columnName, ushort significantDigit)
        {
            BuildCdTableColumn(cdResultData, columnName, typeof(double), significantDigit, "ps", null);
        }

        /// <summary>
        /// Whether the point was used by the fit, as the Yes or No text.
        /// </summary>
        internal static void BuildIsUsedColumn(ResultDataTable cdResultData)
        {
            BuildCdTableColumn(cdResultData, Resource.CDResultDataColumnIsUsedName, typeof(string), 0, string.Empty, null);
        }

        internal static void BuildCdTableColumn(ResultDataTable cdResultData, string columnName, Type dataType, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            cdResultData.Columns.Add(new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems));
        }
    }
}
