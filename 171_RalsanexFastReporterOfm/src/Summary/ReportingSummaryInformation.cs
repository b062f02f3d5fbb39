/*
 * Fills a report DataTable with one row per OFM measurement for the Excel summary. FillOfmSummary
 * walks a field mapping for each measurement. An empty mapping value marks a column computed here
 * from counts, status or test type, while a non-empty value is a dotted path into the
 * measurement's summary data. Element counts are gathered once per measurement before its columns
 * are filled. Match and unique identifiers are written last, just before the row is added to the
 * table.
 */
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.FastReporter.Ofm.Reporting;
using Ralsanex.FastReporter.Ofm.Results;
using Ralsanex.Olm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Ralsanex.FastReporter.Ofm.Summary
{
    internal static class ReportingSummaryInformation
    {
        internal static void FillOfmSummary(List<IMeasurement> measurementList,
            DataSet excelReportDataSet,
            Dictionary<string, string> fieldMapping,
            DataTable dt)
        {
            // Measurements of other types in the list are skipped.
            foreach (var measurement in measurementList.OfType<OfmMeasurement>())
            {
                ReportingResultInformation.GetElementCountByType(measurement, out int noOfSplices, out int noOfConnectors,
                    out int noOfMacrobends, out int noOfFailedSplices, out int noOfFailedConnectors);

                var dr = dt.NewRow();
                foreach (string key in fieldMapping.Keys)
                {
                    // A failure on one column is swallowed. That cell keeps its default, and the
                    // rest of the row and later measurements are still written.
                    try
                    {
                        if (string.IsNullOrEmpty(fieldMapping[key]))
                        {
                            FillSummaryTable(key, measurement, dr, noOfSplices, noOfConnectors,
                                noOfMacrobends, noOfFailedSplices, noOfFailedConnectors);
                            continue;
                        }
                        dr[key] = GetSummaryTable(fieldMapping[key], measurement);
                    }
                    catch { }
                }
                ExcelReporting.FillMatchId(excelReportDataSet, dt, measurement, dr);
                ExcelReporting.FillUniqueId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }

        private static void FillSummaryTable(string column, IMeasurement measurement, DataRow dr,
            int noOfSplices, int noOfConnectors, int noOfFailedSplices, int noOfFailedConnectors, int noOfMacrobends)
        {
            // The reader object is cast with as, so for a non-OLM measurement the advisor-rating
            // calls receive null.
            var olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
            switch (column)
            {
                case "PassFailStatusImage":
                    dr[column] = PassFailImages.GetPassFailImage(
                        measurement.Status, OfmStatusCalculation.GetAdvisorRatingValue(olmMeasurement));
                    break;
                case "PassFailStatus":
                    // Under the advisor verdict, the numeric rating is written in invariant
                    // culture so the cell text does not vary with locale. Any other verdict
                    // becomes its status text.
                    dr[column] = measurement.Status == Verdict.Advisor
                        ? OfmStatusCalculation.GetAdvisorRatingValue(olmMeasurement).ToString(CultureInfo.InvariantCulture)
                        : OfmStatusCalculation.GetStatus(measurement.Status);
                    break;
                case "SpecializedTest":
                    dr[column] = GetSpecializedTestValue(measurement);
                    break;
                case "NumberOfSplices":
                    dr[column] = noOfSplices;
                    break;
                case "NumberOfConnectors":
                    dr[column] = noOfConnectors;
                    break;
                case "NumberOfFailedSplices":
                    dr[column] = noOfFailedSplices;
                    break;
                case "NumberOfFailedConnectors":
                    dr[column] = noOfFailedConnectors;
                    break;
                case "NumberOfMacrobends":
                    dr[column] = noOfMacrobends;
                    break;
            }
        }
        
        private static string GetSpecializedTestValue(IMeasurement measurement)
        {
            // Unlike GetTestFunctionName, this checks splitter detection before ONT detection, so
            // a splitter-detection measurement with an OntDetected element reports splitter
            // detection. A reader object that is not an OlmMeasurement makes the direct cast
            // throw.
            var olmMeasurement = (OlmMeasurement)measurement.MeasurementReaderObject;
            if (olmMeasurement.IsMeasurementType("SplitterDetection"))
            {
                return Properties.Resources.SplitterDetection;
            }

            if (olmMeasurement.CustomElements.Count(x => x.Name == "OntDetected") > 0)
            {
                return Properties.Resources.OntDetection;
            }

            return string.Empty;
        }

        /// <summary>
        /// Example: "A.TestParameters.Wavelength" reads MeasurementData["A"], then group
        /// "TestParameters", then field "Wavelength", and returns that field's display value. A
        /// null display value becomes an empty string.
        /// </summary>
        private static object GetSummaryTable(string key, IMeasurement measurement)
        {
            var parts = key.Split('.'); //array lenght should be 3
            string value = measurement.MeasurementData[parts[0]].GroupsList[parts[1]].Fields[parts[2]].DisplayValue;

            if (parts[2].Equals("Wavelength"))
            {
                value = GetWavelengthValue(value);
            }

            return value ?? string.Empty;
        }

        /// <summary>
        /// Example: "1550 nm" has two space-separated tokens and returns "1550". "1310 1550 1625
        /// nm" keeps each integer token and joins them with semicolons, giving "1310;1550;1625".
        /// Tokens that do not parse as int are dropped.
        /// </summary>
        private static string GetWavelengthValue(string value)
        {
            //will return the single wavelength value if no need to calculate multiple wavelengths.
            if (value.Split(new[] { ' ' }).Length == 2)
            {
                return value.Split(new[] { ' ' })[0];
            }
            string [] splited = value.Split(new[] { ' ' });
            value = string.Empty;
            foreach (string wave in splited)
            {
                if (int.TryParse(wave, out _))
                {
                    value = string.IsNullOrEmpty(value) ? wave : value + ";" + wave;
                }
            }
            return value;
        }
    }
}
