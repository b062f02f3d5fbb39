namespace Ralsanex.FastReporter.Ofm.Results
{
    using System;
    using System.Data;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.Olm;
    using Ralsanex.Umm;

    /// <summary>
    /// Class OfmMeasurementDetails.
    /// </summary>
    internal class OfmMeasurementDetails
    {
        /// <summary>
        /// Gets or sets the dt measurement details.
        /// </summary>
        /// <value>
        /// The dt measurement details.
        /// </value>
        public static DataTable DtMeasurementDetails { get; set; }

        /// <summary>
        /// Builds the measurement details table.
        /// </summary>
        /// <param name="ofmMeasurement">The ofm measurement.</param>
        public static void BuildMeasurementDetailsTable(OfmMeasurement ofmMeasurement)
        {
            // Each call replaces the shared static table, so only the most recent measurement's
            // details are kept.
            DtMeasurementDetails = new DataTable();
            CreateMeasurementDetailsTable();
            FillOfmMeasurementsDetailsTable(ofmMeasurement);
        }

        /// <summary>
        /// Fills the ofm measurements details table.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        private static void FillOfmMeasurementsDetailsTable(IMeasurement measurement)
        {
            var olmMeasurement = (OlmMeasurement)measurement.MeasurementReaderObject;

            var dataRow = DtMeasurementDetails.NewRow();
            // The measurement object and ID are left empty here, while ID and Direction together
            // form the primary key.
            dataRow["Measurement_Object"] = string.Empty;
            dataRow["MeasurementID"] = string.Empty;
            // Identifiers is looked up with the resource text as the key, while the elements table
            // uses the literal "Identifiers".
            dataRow["Identifiers"] = measurement.MeasurementWindowInfo.MeasurementsIdFields[Resources.Identifiers].DisplayValue;
            dataRow["Status"] = measurement.Status;
            dataRow["Direction"] = measurement.Direction;
            dataRow["MeasurementDiagnostics"] = GetDiagnosticsValue(olmMeasurement);
            dataRow["IsReferanceMeasurement"] = false;
            // Rows.Add throws ConstraintException if a row with the same ID and direction is
            // already present.
            DtMeasurementDetails.Rows.Add(dataRow);
        }

        /// <summary>
        /// Gets the diagnostics value.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <returns>System.String.</returns>
        private static string GetDiagnosticsValue(OlmMeasurement olmMeasurement)
        {
            // This joins the report descriptions across all elements, one per line; with no reports it
            // stays empty.
            var diag = string.Empty;
            foreach (var linkElement in olmMeasurement.LinkElements)
            {
                foreach (var linkReport in linkElement.LinkReports)
                {
                    diag = string.IsNullOrEmpty(diag) ? linkReport.Description : diag + Environment.NewLine + linkReport.Description;
                }
            }

            return diag;
        }

        /// <summary>
        /// Creates the measurement details table.
        /// </summary>
        private static void CreateMeasurementDetailsTable()
        {
            DtMeasurementDetails.Columns.Add(BuildDataColumn(@"Measurement_Object", typeof(string), 0, string.Empty, null));
            // The key is made of MeasurementID and Direction, so one ID can have one row for each
            // direction.
            var dcKey = new DataColumn[2];
            var column = BuildDataColumn(@"MeasurementID", typeof(string), 0, string.Empty, null);
            DtMeasurementDetails.Columns.Add(column);
            dcKey[0] = column;
            DtMeasurementDetails.Columns.Add(BuildDataColumn(@"Identifiers", typeof(string), 0, string.Empty, null));
            DtMeasurementDetails.Columns.Add(BuildDataColumn("Status", typeof(string), 0, string.Empty, null));

            // The direction column is built early so it can serve as the second key column, but it
            // is added after the diagnostics column, which sets the column order.
            var directionColumn = BuildDataColumn("Direction", typeof(MeasureDirection), 0, string.Empty, null);
            DtMeasurementDetails.Columns.Add(BuildDataColumn("MeasurementDiagnostics", typeof(string), 0, string.Empty, null));
            DtMeasurementDetails.Columns.Add(directionColumn);
            DtMeasurementDetails.Columns.Add(BuildDataColumn("IsReferanceMeasurement", typeof(bool), 0, string.Empty, null));
            dcKey[1] = directionColumn;
            DtMeasurementDetails.PrimaryKey = dcKey;
        }

        /// <summary>
        /// Builds the data column.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="datatype">The datatype.</param>
        /// <param name="significantDigit">The significant digit.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="thresholdItems">The threshold items.</param>
        /// <returns>A ResultDataColumn value.</returns>
        private static ResultDataColumn BuildDataColumn(string caption, Type datatype, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(caption, datatype, significantDigit, unit, thresholdItems);
        }
    }
}
