/*
 * Builds a one-row statistics table for a single PMD measurement. The entry point creates the
 * table, adds its ten columns, then fills one row. Most cells are read by fixed group and field
 * names from the measurement's Summary and Identification groups and its measurement window. Two
 * cells come straight from the SingleEndedPmd reader object. MeasurementData and
 * MeasurementWindowInfo must therefore be built before this is called.
 */
using System;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Seda;

namespace Ralsanex.FastReporter.PMDPlug.Classes
{
    internal static class PmdXStatisticsTable
    {
        public static ResultDataTable BuildPmdStatisticsTableStructure(IMeasurement pmdXMeasurement)
        {
            var pmdStatisticsDataTable = new ResultDataTable("pmdStatistics");
            // Columns are added first because the row cells are then assigned by column name.
            BuildPmdStatisticsTableColumns(pmdStatisticsDataTable);
            FillPmdStatisticsTable(pmdStatisticsDataTable, pmdXMeasurement);
            return pmdStatisticsDataTable;
        }

        private static void BuildPmdStatisticsTableColumns(ResultDataTable pmdStatisticsData)
        {
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn(Resources.FiberId, typeof(string), 0));
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn(Resources.TestDateTime, typeof(string), 0));
            // Only the delay and coefficient columns get an empty ThresholdItemCollection; every
            // other column passes null. The significant digits are 2 for delay, 4 for the other
            // numeric columns and 0 for text.
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn(Resource.pmdDelayColumn, typeof(string),
                2, "ps", new ThresholdItemCollection()));
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn(Resource.pmdCoefficientColumn, typeof(string), 4, "ps/km^1/2", new ThresholdItemCollection()));
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn(Resource.pmdDelay2ndOrderColumn, typeof(string),
                4, "ps/nm"));
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn(Resource.pmdCoefficient2ndOrderColumn, typeof(string), 4, "ps/nm*km"));
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn(Resource.GaussianComplianceColumn,
                typeof(string), 0));
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn(Resource.UsedForStatColumn, typeof(string), 0));
            // These two int-typed columns hold the verdicts of the summary fields "PMD value" and
            // "PMD coefficient"; they are filled at the end of the row.
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn("VerdictPMDDelayFail", typeof(int), 0));
            pmdStatisticsData.Columns.Add(BuildPmdXStatisticsTableColumn("VerdictPMDCoeffFail", typeof(int), 0));
        }

        /// <summary>
        /// The unit defaults to an empty string and the thresholds default to null, so text columns
        /// need only a name, a type and a digit count.
        /// </summary>
        private static ResultDataColumn BuildPmdXStatisticsTableColumn(string columnName, Type dataType,
            ushort significantDigit, string unit = "", ThresholdItemCollection thresholdItems = null)
        {
            return new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);
        }

        private static void FillPmdStatisticsTable(ResultDataTable pmdStatisticsData, IMeasurement pmdMeasurements)
        {
            var pmdStatisticsDataRow = pmdStatisticsData.NewRow();
            pmdStatisticsDataRow[Resources.FiberId] = FillPmdStatisticsFiberIdColumn(pmdMeasurements);
            pmdStatisticsDataRow[Resources.TestDateTime] = FillPmdStatisticsTestDateTimeColumn(pmdMeasurements);
            pmdStatisticsDataRow[Resource.pmdDelayColumn] = FillPmdStatisticsPmdDelayColumn(pmdMeasurements);
            pmdStatisticsDataRow[Resource.pmdCoefficientColumn] = FillPmdStatisticsPmdCoefficientColumn(pmdMeasurements);
            pmdStatisticsDataRow[Resource.pmdDelay2ndOrderColumn] = FillPmdStatisticsPmdDelay2NdOrderColumn(pmdMeasurements);
            // This cell and the use-for-statistics cell cast MeasurementReaderObject to
            // SingleEndedPmd rather than reading summary fields.
            pmdStatisticsDataRow[Resource.pmdCoefficient2ndOrderColumn] = FillPmdStatisticsPmdCoefficient2NdOrderColumn((SingleEndedPmd) pmdMeasurements.MeasurementReaderObject);
            pmdStatisticsDataRow[Resource.GaussianComplianceColumn] = FillPmdStatisticsGaussianComplianceColumn();
            pmdStatisticsDataRow[Resource.UsedForStatColumn] = FillPmdStatisticsUseForStatistics((SingleEndedPmd) pmdMeasurements.MeasurementReaderObject);
            pmdStatisticsDataRow["VerdictPMDDelayFail"] = pmdMeasurements.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["PMD value"].Verdict;
            pmdStatisticsDataRow["VerdictPMDCoeffFail"] = pmdMeasurements.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["PMD coefficient"].Verdict;
            pmdStatisticsData.Rows.Add(pmdStatisticsDataRow);
        }
        
        /// <summary>
        /// Returns the field's DisplayValue unchanged, so its formatting is whatever the summary
        /// field already holds.
        /// </summary>
        private static string FillPmdStatisticsPmdCoefficientColumn(IMeasurement pmdMeasurements)
        {
            return pmdMeasurements.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["PMD coefficient"]
                .DisplayValue;
        }
        
        private static string FillPmdStatisticsUseForStatistics(SingleEndedPmd singleEndedPmd)
        {
            // A null UseForStatistics is treated as false: null ?? false gives false, so the cell
            // shows Resource.No.
            return singleEndedPmd.UseForStatistics??false ? Resource.Yes : Resource.No;
        }

        private static string FillPmdStatisticsPmdCoefficient2NdOrderColumn(SingleEndedPmd singleEndedPmd)
        {
            // Low-PMD coupling shows "---" without reading the coefficient.
            if (singleEndedPmd.FiberCouplingType == FiberCouplingType.LowPmd)
                return "---";
            // The multiplication lifts to a nullable double, so a null coefficient stays null and
            // falls through to "---". For example, 2.5e-6 scales to 2.5 and prints as "2.5000".
            var pmdCoeff2ndOrder = singleEndedPmd.SecondOrderCoefficient * Math.Pow(10, 6);
            if (pmdCoeff2ndOrder != null)
                return pmdCoeff2ndOrder.Value.ToString("F" + 4);
            return "---";
        }
        
        /// <summary>
        /// Always "---"; nothing is read from the measurement.
        /// </summary>
        private static string FillPmdStatisticsGaussianComplianceColumn()
        {
            return "---";
        }
        
        private static string FillPmdStatisticsPmdDelay2NdOrderColumn(IMeasurement pmdMeasurements)
        {
            return pmdMeasurements.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["PMD value, 2nd order"].DisplayValue;
        }
        private static string FillPmdStatisticsFiberIdColumn(IMeasurement pmdMeasurements)
        {
            // The fiber id is the raw value of field "Identifiers1" in the
            // Identification/Identifiers group.
            return pmdMeasurements.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields["Identifiers1"].Value.ToString();
        }

        private static string FillPmdStatisticsTestDateTimeColumn(IMeasurement pmdMeasurements)
        {
            return pmdMeasurements.MeasurementWindowInfo.TestDateTime.DisplayValue;
        }
        
        private static string FillPmdStatisticsPmdDelayColumn(IMeasurement pmdMeasurements)
        {
            // Unlike the coefficient, which uses DisplayValue, the delay reformats the raw Value
            // to two decimals; for example, 0.1234 gives "0.12", and a null Value converts to 0
            // and shows "0.00".
            double delay = Convert.ToDouble(pmdMeasurements.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["PMD value"].Value);
            return delay.ToString("F" + 2);
        }
    }
}
