/*
 * Fills Excel report tables with identification data, one row per OFM measurement; other
 * measurement types are skipped. A field mapping names each column and, where set, gives a dotted
 * path into the measurement data. In the identification table, columns with an empty mapping are
 * computed from the measurement directly. Each cell is filled on its own with errors ignored, then
 * match and unique IDs are set before the row is added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Ofm.Reporting;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Ofm.Identification
{
    internal static class ReportingIdentificationInformation
    {
        #region Excel Reporting

        internal static void FillCustomIdentifiers(List<IMeasurement> measurementList, DataSet excelReportDataSet, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in measurementList)
            {
                if (measurement is not OfmMeasurement)
                {
                    continue;
                }

                DataRow dr = dt.NewRow();
                foreach (string columnName in fieldMapping.Keys)
                {
                    // A failing cell stays at its default value, and the row is still added.
                    try
                    {
                        // Columns whose name ends in "Name" (ordinal, case-sensitive) receive the
                        // mapped field's caption instead of its value.
                        if (columnName.EndsWith("Name", StringComparison.Ordinal))
                        {
                            dr[columnName] = GetCustomIdentifierCaption(fieldMapping[columnName], measurement);
                        }
                        else
                        {
                            dr[columnName] = ExcelReporting.GetValueFromMeasurement(fieldMapping[columnName], measurement);
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }

                ExcelReporting.FillMatchId(excelReportDataSet, dt, measurement, dr);
                ExcelReporting.FillUniqueId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }
        
        /// <summary>
        /// The key is split on '.' into data, group and field keys, so "A.B.C" reads
        /// MeasurementData["A"].GroupsList["B"].Fields["C"].Caption. Fewer than three parts throws,
        /// and the caller's catch absorbs it; a null caption gives empty text.
        /// </summary>
        private static object GetCustomIdentifierCaption(string key, IMeasurement measurement)
        {
            var mapping = key.Split(".".ToArray());
            return measurement.MeasurementData[mapping[0]].GroupsList[mapping[1]].Fields[mapping[2]].Caption ?? string.Empty;
        }

        internal static void FillIdentification(List<IMeasurement> measurementList, DataSet excelReportDataSet, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in measurementList)
            {
                if (measurement is not OfmMeasurement)
                {
                    continue;
                }

                DataRow dr = dt.NewRow();
                foreach (string columnName in fieldMapping.Keys)
                {
                    try
                    {
                        // A null or empty mapping means the column is computed from its name;
                        // continue then moves on to the next column.
                        if (string.IsNullOrEmpty(fieldMapping[columnName]))
                        {
                            FillGeneralIdentificationInformation(columnName, measurement, dr);
                            continue;
                        }

                        dr[columnName] = ExcelReporting.GetValueFromMeasurement(fieldMapping[columnName], measurement);
                    }
                    catch
                    {
                        // ignored
                    }
                }

                ExcelReporting.FillMatchId(excelReportDataSet, dt, measurement, dr);
                ExcelReporting.FillUniqueId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }

        private static void FillGeneralIdentificationInformation(string column, IMeasurement measurement, DataRow dr)
        {
            // Column names not listed here leave the cell untouched. TestType and MeasurementType
            // both receive the measurement type.
            switch (column)
            {
                case "TestType":
                    dr[column] = measurement.MeasurementType;
                    break;
                case "FileType":
                    dr[column] = measurement.TestFile.FileType;
                    break;
                case "MeasurementType":
                    dr[column] = measurement.MeasurementType;
                    break;
                case "CableID":
                    // Each custom identifier is matched by its localized caption or by its English
                    // text.
                    dr[column] = GetSpecificCustomIdValue(measurement, CommonResources.CABLE_ID, "Cable ID");
                    break;
                case "FiberID":
                    dr[column] = GetSpecificCustomIdValue(measurement, CommonResources.FiberId, "Fiber ID");
                    break;
                case "LocationA":
                    dr[column] = GetSpecificCustomIdValue(measurement, CommonResources.LocationA, "Location A");
                    break;
                case "LocationB":
                    dr[column] = GetSpecificCustomIdValue(measurement, CommonResources.LocationB, "Location B");
                    break;
                case "OLT":
                    dr[column] = GetSpecificCustomIdValue(measurement, CommonResources.OLT, "OLT");
                    break;
                case "ONT":
                    dr[column] = GetSpecificCustomIdValue(measurement, CommonResources.ONT, "ONT");
                    break;
                // Both spellings are accepted, and both read the display value of the window's
                // Identifiers field.
                case "Indentifiers":
                case "Identifiers":
                    dr[column] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                    break;
                case "MeasurementPassFailStatus":
                    dr[column] = measurement.Status.ToString();
                    break;
                case "Direction":
                    // This column requires the reader object to be an OlmMeasurement.
                    var olmMeasurement = (OlmMeasurement) measurement.MeasurementReaderObject;
                    dr[column] = GetLocationDirection(olmMeasurement);
                    break;
                case "GeneratedOn":
                    // The "/" in the custom format is replaced by the current culture's date
                    // separator. The date is when the report is generated, not when the test was
                    // run.
                    dr[column] = DateTime.Now.ToString("MM/dd/yyyy");
                    break;
            }
        }

        private static string GetSpecificCustomIdValue(IMeasurement measurement, params string[] captions)
        {
            // Takes the first field in the Identification/Identifiers group whose caption matches
            // any of the given captions; no match or a null value gives empty text.
            var customIdentifier = measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers].Fields.FirstOrDefault(f => captions.Contains(f.Caption));
            return customIdentifier?.Value?.ToString() ?? string.Empty;
        }

        private static string GetLocationDirection(OlmMeasurement measurement)
        {
            // A test counts as downstream when it is a SplitterDetection measurement or has a
            // custom element named OntDetected.
            var isSplitterDetectedTest = measurement.IsMeasurementType("SplitterDetection");
            var ontDetectTest = measurement.CustomElements.Any(x => x.Name == "OntDetected");
            var downstreamTest = isSplitterDetectedTest || ontDetectTest;
            // Missing fiber information, and any direction other than BToA, give Downstream or
            // LocationA. BToA gives Upstream for downstream tests and LocationB otherwise.
            if (measurement.FiberInformation == null)
            {
                // The enum's ToString yields the member name, such as LocationA, not localized
                // text.
                return downstreamTest ? CommonResources.Downstream : Olm.Cidm.LocationDirection.LocationA.ToString();
            }
            switch (measurement.FiberInformation.LocationsDirection)
            {
                case LocationsDirection.AToB:
                    return downstreamTest ? CommonResources.Downstream : Olm.Cidm.LocationDirection.LocationA.ToString();
                case LocationsDirection.BToA:
                    return downstreamTest ? CommonResources.Upstream : Olm.Cidm.LocationDirection.LocationB.ToString();
                default:
                    return downstreamTest ? CommonResources.Downstream : Olm.Cidm.LocationDirection.LocationA.ToString();
            }
        }

        #endregion
    }
}
