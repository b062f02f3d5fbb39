/*
 * Fills report DataTable rows from the threshold items stored on OFM measurements, and skips any
 * other kind of measurement. FillOfmThresholds adds one row per measurement, resolving each mapped
 * column either as a special key or as a dotted path into MeasurementThresholdsDictionary.
 * FillOfmPowerThresholds adds one row per wavelength of a measurement's power thresholds.
 * Exceptions are swallowed: per column in the first method and per measurement in the second.
 * Every row gets its match id and unique id from ExcelReporting before it is added.
 */
using Ralsanex.FastReporter.Common.FileProcessing;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm.Reporting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Ralsanex.FastReporter.Ofm.Thresholds
{
    internal static class ReportingThresholdInformation
    {
        #region Internal methods
        /// <summary>
        /// Fill thresholds for OFM reporting
        /// </summary>
        /// <param name="measurementList">Measurement list object.</param>
        /// <param name="excelReportDataSet">Excel report data.</param>
        /// <param name="fieldMapping">Dictionary contains filed needs to be mapped.</param>
        /// <param name="dt">Data table object.</param>
        internal static void FillOfmThresholds(List<IMeasurement> measurementList, DataSet excelReportDataSet, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in measurementList)
            {
                if (measurement is OfmMeasurement ofmMeasurement)
                {
                    var dr = dt.NewRow();

                    foreach (var keyValue in fieldMapping)
                    {
                        // A failing column stays unset, but the row is still given its ids and
                        // added.
                        try
                        {
                            switch (keyValue.Key)
                            {
                                case "AllowLinkDemarcation":
                                    // The mapping value names the dictionary key; a missing key or
                                    // a collection of another type throws and lands in the empty
                                    // catch.
                                    var demarcationThresholdItemCollection = (DemarcationThresholdItemCollection)ofmMeasurement.MeasurementThresholdsDictionary[keyValue.Value];
                                    dr[keyValue.Key] = demarcationThresholdItemCollection.AllowLinkDemarcationthreshold?.ToString();
                                    break;
                                case "PassFailCriteria":
                                    // This column comes from the measurement's threshold mode, not
                                    // from a threshold item.
                                    dr[keyValue.Key] = ThresholdsInformation.GetPassFailCriteria(ofmMeasurement.ThresholdsMode);
                                    break;
                                default:
                                    GetThresholdValueFromMeasurement(keyValue, ofmMeasurement, dr);
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }

                    ExcelReporting.FillMatchId(excelReportDataSet, dt, ofmMeasurement, dr);
                    ExcelReporting.FillUniqueId(dt, ofmMeasurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Fill thresholds for OFM reporting of power thresholds
        /// </summary>
        /// <param name="measurementList">Measurement list object.</param>
        /// <param name="excelReportDataSet">Excel report data.</param>
        /// <param name="fieldMapping">Dictionary contains filed needs to be mapped.</param>
        /// <param name="dt">Data table object.</param>
        internal static void FillOfmPowerThresholds(List<IMeasurement> measurementList, DataSet excelReportDataSet, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in measurementList)
            {
                if (measurement is OfmMeasurement ofmMeasurement)
                {
                    // An exception stops this measurement's remaining wavelength rows; rows
                    // already added stay in the table.
                    try
                    {
                        GetPowerThresholdValuesFromMeasurement(ofmMeasurement, fieldMapping, dt, excelReportDataSet);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #endregion
        #region primate methods

        private static void GetPowerThresholdValuesFromMeasurement(OfmMeasurement measurement, Dictionary<string, string> fieldMapping, DataTable dt, DataSet excelReportDataSet)
        {
            var fieldMappingDictionary = new Dictionary<string, ThresholdItemCollection>();
            // Takes every item of the "OfmPowerThresholds" collection once for each mapping entry
            // whose value starts with that key. A measurement without that key throws, and the
            // caller catches it.
            foreach (var thresholdItem in fieldMapping.Where(item => item.Value.StartsWith("OfmPowerThresholds", StringComparison.Ordinal)).SelectMany(keyValue => measurement.MeasurementThresholdsDictionary["OfmPowerThresholds"]))
            {
                // Groups the items by their wavelength text, so each group becomes one report row
                // holding its maximum and minimum items.
                if (fieldMappingDictionary.ContainsKey(thresholdItem.WaveLength.ToString()))
                {
                    fieldMappingDictionary[thresholdItem.WaveLength.ToString()].Add(thresholdItem);
                }
                else
                {
                    fieldMappingDictionary.Add(thresholdItem.WaveLength.ToString(), new ThresholdItemCollection { thresholdItem });
                }
            }

            foreach (var thresholdCollection in fieldMappingDictionary)
            {
                var dr = dt.NewRow();
                foreach (var keyValue in fieldMapping)
                {
                    // The "Wavelength" column receives the group's wavelength text instead of an
                    // item value.
                    if (keyValue.Key.Equals("Wavelength"))
                    {
                        dr[keyValue.Key] = thresholdCollection.Key;
                    }
                    else
                    {
                        // Mapping values are dotted paths, for example "OfmPowerThresholds.<item
                        // name>.FailValue": part 1 selects the item by name and part 2 selects the
                        // field. A path with fewer than three parts throws.
                        var splittedValue = keyValue.Value.Split(".".ToCharArray());
                        foreach (var thresholdItem in thresholdCollection.Value.Where(thresholdItem => thresholdItem.Name.Equals(splittedValue[1])))
                        {
                            if (splittedValue[2].Equals("FailValue"))
                            {
                                // A threshold that is not applied shows "---" instead of its
                                // value; any field name other than FailValue writes the apply
                                // flag.
                                dr[keyValue.Key] = (bool)thresholdItem.IsApply.Value ? thresholdItem.FailValue.DisplayValue : "---";
                            }
                            else
                            {
                                dr[keyValue.Key] = thresholdItem.IsApply.Value;
                            }
                        }
                    }
                }

                ExcelReporting.FillMatchId(excelReportDataSet, dt, measurement, dr);
                ExcelReporting.FillUniqueId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }

        private static void GetThresholdValueFromMeasurement(KeyValuePair<string, string> keyValue, OfmMeasurement measurement, DataRow dr)
        {
            // Part 0 of the same dotted path names the dictionary collection to read from.
            var splittedValue = keyValue.Value.Split(".".ToCharArray());
            // An unknown collection key leaves the column empty without raising an error.
            if (measurement.MeasurementThresholdsDictionary.ContainsKey(splittedValue[0]))
            {
                // If several items share the name, each one writes the same column and the last
                // one is the value kept.
                foreach (
                        var thresholdItem in measurement.MeasurementThresholdsDictionary[splittedValue[0]].Where(thresholdItem => thresholdItem.Name.Equals(splittedValue[1])))
                {
                    if (splittedValue[2].Equals("FailValue"))
                    {
                        dr[keyValue.Key] = (bool)thresholdItem.IsApply.Value ? thresholdItem.FailValue.DisplayValue : "---";
                    }
                    else
                    {
                        dr[keyValue.Key] = thresholdItem.IsApply.Value;
                    }
                }
            }
        }
        #endregion
    }
}
