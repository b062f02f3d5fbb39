/*
 * Builds report rows of power thresholds from per-wavelength threshold lists. FillThresholds adds
 * one DataTable row for each dictionary entry. For each mapped column it looks up the minimum- or
 * maximum-power item by name and writes an apply flag, a dBm value, the value with its unit, or
 * the "---" placeholder. FillMinMaxPower parses the threshold text and either appends the unit or
 * converts the number to dBm. Match and unique identifiers are added before each row joins the
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using System.Data;
using Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Convert = Ralsanex.Kernos.Convert;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System.Runtime.CompilerServices;

namespace Ralsanex.FastReporter.PPMPlug350
{
    internal class PowerMfThresholds : IThresholdsFilling
    {


        /// <summary>
        /// Fills the data table with one row of power thresholds per wavelength.
        /// </summary>
        /// <param name="fieldMapping">Dictionary containing name mapping information for the entities to be added to dataset</param>
        /// <param name="dt">data table to be populated</param>
        /// <param name="measurement"></param>
        /// <param name="reportDataSet">dataset containing data rows to lookup match id</param>
        /// <param name="wavelengthThresholds">list of which threshold setting to be applied per each wavelength.</param> 
        public void FillThresholds(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, DataSet reportDataSet,
            Dictionary<double, List<ThresholdItem>> wavelengthThresholds)
        {
            // The reader object must be an OpticalMeasurement whose Measurement is an OpmResult;
            // otherwise the as-cast gives null and the property access throws, or the explicit
            // cast throws InvalidCastException.
            var opmResult = (OpmResult)(measurement.MeasurementReaderObject as OpticalMeasurement).Measurement;
            foreach (KeyValuePair<double, List<ThresholdItem>> kvp in wavelengthThresholds)
            {
                var dr = dt.NewRow();

                var t = kvp.Value;
                // Only mapping keys that match a case below are written; any other column in the
                // new row keeps its default.
                foreach (var name in fieldMapping)
                {
                    ThresholdItem threshold;
                    switch (name.Key)
                    {
                        case "Wavelength":
                            // The wavelength comes from the first item of the list, not from the
                            // dictionary key, so every list must hold at least one item or
                            // indexing throws.
                            dr[name.Key] = t[0].WaveLength;
                            break;
                        case "MinPowerFail":
                            // Items are matched by exact name against the resource text and only
                            // the first match is used; a missing or unapplied threshold yields the
                            // placeholder.
                            threshold = t.FirstOrDefault(d => d.Name.Equals(Resource.MinimumPower));
                            if (threshold != null && global::System.Convert.ToBoolean(threshold.IsApply.Value))
                            {
                                FillMinMaxPower(dr, threshold.FailValue.DisplayValue,
                                    threshold.FailValue.Unit,
                                    threshold.Name, name.Key);
                            }
                            else
                                dr[name.Key] = "---";
                            break;
                        case "MinPowerFailWithUnit":
                            threshold = t.FirstOrDefault(d => d.Name.Equals(Resource.MinimumPower));
                            if (threshold != null && global::System.Convert.ToBoolean(threshold.IsApply.Value))
                            {
                                FillMinMaxPower(dr, threshold.FailValue.DisplayValue,
                                    threshold.FailValue.Unit,
                                    threshold.Name, name.Key);
                            }
                            else
                                dr[name.Key] = "---";
                            break;
                        case "MinPowerApply":
                            threshold = t.FirstOrDefault(d => d.Name.Equals(Resource.MinimumPower));
                            dr[name.Key] = (threshold != null && global::System.Convert.ToBoolean(threshold.IsApply.Value));
                            break;
                        case "MaxPowerFail":
                            threshold = t.FirstOrDefault(d => d.Name.Equals(Resource.MaximumPower));
                            if (threshold != null && global::System.Convert.ToBoolean(threshold.IsApply.Value))
                            {
                                FillMinMaxPower(dr, threshold.FailValue.DisplayValue,
                                    threshold.FailValue.Unit,
                                    threshold.Name, name.Key);
                            }
                            else
                                dr[name.Key] = "---";
                            break;
                        case "MaxPowerFailWithUnit":
                            threshold = t.FirstOrDefault(d => d.Name.Equals(Resource.MaximumPower));
                            if (threshold != null && global::System.Convert.ToBoolean(threshold.IsApply.Value))
                            {
                                FillMinMaxPower(dr, threshold.FailValue.DisplayValue,
                                    threshold.FailValue.Unit,
                                    threshold.Name, name.Key);
                            }
                            else
                                dr[name.Key] = "---";
                            break;
                        case "MaxPowerApply":
                            threshold = t.FirstOrDefault(d => d.Name.Equals(Resource.MaximumPower));
                            dr[name.Key] = (threshold != null && global::System.Convert.ToBoolean(threshold.IsApply.Value));
                            break;
                    }
                }
                // Both identifier helpers get the row before dt.Rows.Add, so it enters the table
                // with all its values set.
                OpmPpmOlmFileProcessing.FillMatchId(dt, measurement, dr, reportDataSet);
                 OpmPpmOlmFileProcessing.FillUniqueId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }


        /// <summary>
        /// Writes one value column for a minimum or maximum power threshold; any other threshold
        /// name leaves the row untouched.
        /// </summary>
        private static void FillMinMaxPower(DataRow dr, string displayValue, string thresholdUnit, string thresholdName,
                string columnName)
        {
            if (thresholdName == Resource.MinimumPower || thresholdName == Resource.MaximumPower)
            {
                // The text is parsed with the current culture before the column is checked, so
                // non-numeric text throws FormatException even for the unit-suffixed columns.
                double lValue = global::System.Convert.ToDouble(displayValue);

                Unit fromUnit;
                bool isUW = false;
                // The micro sign cannot be an enum member name, so "µW" is mapped by hand; any
                // other unit text must match a Unit name exactly or Enum.Parse throws
                // ArgumentException.
                if (thresholdUnit == "µW")
                {
                    fromUnit = Unit.uW;
                    isUW = true;
                }
                else
                {
                    fromUnit = (Unit)Enum.Parse(typeof(Unit), thresholdUnit);
                }

                if (columnName == "MinPowerFailWithUnit" || columnName == "MaxPowerFailWithUnit")
                {
                    // The unit is written from the enum name, so "12.5" in "µW" comes out as "12.5
                    // uW".
                    dr[columnName] = displayValue + " " + fromUnit.ToString();
                }
                else
                {
                    // If the conversion gives -19.0309, rounding to two decimals away from zero
                    // gives -19.03, and "F3" writes "-19.030" with the current culture's decimal
                    // separator.
                    double dps = Math.Round(Convert.ToUnit(lValue, fromUnit, Unit.dBm), 2, MidpointRounding.AwayFromZero);
                    dr[columnName] = dps.ToString("F3");
                }
            }
        }
    }
}
