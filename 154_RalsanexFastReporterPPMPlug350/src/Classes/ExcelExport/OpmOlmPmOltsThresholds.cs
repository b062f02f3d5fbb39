/*
 * Writes one DataTable row of threshold settings per wavelength for the report. FillThresholds
 * walks the wavelength dictionary and, for each mapped field key, fills the matching column from
 * the max threshold or the min threshold, writing "---" when that threshold is not applied.
 * FillMaxPower turns a threshold value into the column text. Each row then gets its match and
 * unique ids from OpmPpmOlmFileProcessing before it is added to the table.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Olts;
using System;
using System.Collections.Generic;
using System.Data;
using unit = Ralsanex.Kernos.Unit;

namespace Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport
{
    class OpmOlmPmOltsThresholds : IThresholdsFilling
    {
        
        /// <summary>
        /// An empty wavelength dictionary adds no rows. Every handled key in fieldMapping must name
        /// an existing column of dt, or the DataRow indexer throws.
        /// </summary>
        public void FillThresholds(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, DataSet reportDataSet, Dictionary<double, List<ThresholdItem>> wavelengthThresholds)
        {

            //WavelengthThresholds is Dictionary<key, List<ThresholdItem>>. In ThresHold wise: ex: Max-PowerFail, MinPowerFail, OPmMinRelative... ect ect.
            foreach (KeyValuePair<double, List<ThresholdItem>> kv in wavelengthThresholds)
            {
                DataRow dr = dt.NewRow();

                // The list is read by position: index 0 is used as the max threshold and index 1
                // as the min threshold. A list with one item throws when any Min key is mapped.
                List<ThresholdItem> li = (List<ThresholdItem>)kv.Value;

                //Here key holds WaveLength while ThresholdItem KeyValuePair holds
                foreach (KeyValuePair<string, string> thresholdControl in fieldMapping)
                {
                    
                    // Each key is tested on its own, so only mapped keys write columns. Unmapped
                    // columns keep their default value in the new row.
                    if (thresholdControl.Key == "Wavelength")
                    {
                        dr["Wavelength"] = li[0].WaveLength;
                    }

                    if (thresholdControl.Key == "MaxPowerFail")
                    {
                        if (Convert.ToBoolean(li[0].IsApply.Value))
                        {
                            // FillMaxPower serves both max and min columns, and the column name it
                            // is given decides the output format.
                            FillMaxPower(dr, li[0].FailValue.DisplayValue, li[0].FailValue.Unit, "MaxPowerFail");
                        }
                        else
                        {
                            dr["MaxPowerFail"] = "---";
                        }
                    }
                    else if (thresholdControl.Key == "MaxPowerApply")
                    {
                        dr["MaxPowerApply"] = Convert.ToBoolean(li[0].IsApply.Value);
                    }

                    if (thresholdControl.Key == "MinPowerFail")
                    {
                        //List[1] - Always Min Threshold both in OPM and PPM

                        if (Convert.ToBoolean(li[1].IsApply.Value))
                        {
                            FillMaxPower(dr, li[1].FailValue.DisplayValue, li[1].FailValue.Unit, "MinPowerFail");
                        }
                        else
                        {
                            dr["MinPowerFail"] = "---";
                        }
                    }
                    else if (thresholdControl.Key == "MinPowerApply")
                    {
                        dr["MinPowerApply"] = Convert.ToBoolean(li[1].IsApply.Value);
                    }


                    // The WithUnit columns keep the threshold as entered, with its unit text,
                    // instead of the converted number.
                    if (thresholdControl.Key == "MaxPowerFailWithUnit")
                    {
                        if (Convert.ToBoolean(li[0].IsApply.Value))
                        {
                            FillMaxPower(dr, li[0].FailValue.DisplayValue, li[0].FailValue.Unit, "MaxPowerFailWithUnit");
                        }
                        else
                        {
                            dr["MaxPowerFailWithUnit"] = "---";
                        }
                    }
                    if (thresholdControl.Key == "MinPowerFailWithUnit")
                    {
                        if (Convert.ToBoolean(li[1].IsApply.Value))
                        {
                            FillMaxPower(dr, li[1].FailValue.DisplayValue, li[1].FailValue.Unit, "MinPowerFailWithUnit");
                        }
                        else
                        {
                            dr["MinPowerFailWithUnit"] = "---";
                        }
                    }
                }

                // The ids are filled only after all threshold columns are set, and before the row
                // is added to dt.
                OpmPpmOlmFileProcessing.FillMatchId(dt, measurement, dr, reportDataSet);
                OpmPpmOlmFileProcessing.FillUniqueId(dt, measurement, dr);

                dt.Rows.Add(dr);
            }
        }

        #region Normal Method
        private static void FillMaxPower(DataRow dr, string displayValue, string thresholdsUnit, string columnName)
        {
            double tmpWaveLength = Convert.ToDouble(displayValue);
            unit tmpUnit;
            bool isThUnit_microW = false;

            // "µW" has no matching enum name, so it is mapped to unit.uW by hand. Any other unit
            // string must be an exact enum name, or Enum.Parse throws.
            if (thresholdsUnit == "µW")
            { // µW issue is there  while compare, we should revert upto all measuremnt 
                tmpUnit = unit.uW; isThUnit_microW = true;
            }
            else
            { tmpUnit = (unit)Enum.Parse(typeof(unit), thresholdsUnit); }

            // The µW value is multiplied by 1000 before conversion from uW, so 0.5 becomes 500.
            if (isThUnit_microW)
            { tmpWaveLength *= 1000; }
            // The value is rounded to two decimals away from zero, then printed with three
            // decimals, so -3.0156 becomes -3.02 and is written as "-3.020".
            double tmpCalWaveLenth = Math.Round((Ralsanex.Kernos.Convert.ToUnit(tmpWaveLength, tmpUnit, (unit)221003)), 2, MidpointRounding.AwayFromZero);

            //Here just check the context if 'MaxPowerFailWithUnit' or 'MinPowerFailWithUnit' thresholds per wavelength is asked then we need to return the value as with unit other call for pass/fail.
            if((columnName == "MaxPowerFailWithUnit") || (columnName == "MinPowerFailWithUnit"))  
            {
                // This writes the raw display value and the unit string, for example "5 µW", and
                // the converted value is not used.
                dr[columnName] = $"{displayValue} {thresholdsUnit}";
            }
            else
            {
                dr[columnName] = tmpCalWaveLenth.ToString("F3");
            }
        }
        #endregion
    }
}
