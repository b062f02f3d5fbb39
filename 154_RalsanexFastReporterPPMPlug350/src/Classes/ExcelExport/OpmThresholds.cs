using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using unit = Ralsanex.Kernos.Unit;

namespace Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport
{
    /// <summary>
    /// Unlike the PPM fillers, index 0 holds the minimum power threshold and index 1 the minimum
    /// relative power.
    /// </summary>
    class OpmThresholds : IThresholdsFilling
    {
       
        public void FillThresholds(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, DataSet reportDataSet, Dictionary<double, List<ThresholdItem>> wavelengthThresholds)
        {
            //WavelengthThresholds is Dictionary<key, List<ThresholdItem>>. In ThresHold wise: ex: Max-PowerFail, MinPowerFail, OPmMinRelative... ect ect.
            foreach (KeyValuePair<double, List<ThresholdItem>> kv in wavelengthThresholds)
            {
                DataRow dr = dt.NewRow();

                List<ThresholdItem> li = (List<ThresholdItem>)kv.Value;

                ////Here key holds WaveLength while ThresholdItem KeyValuePair holds
                foreach (KeyValuePair<string, string> thresholdControl in fieldMapping)
                {

                    if (thresholdControl.Key == "Wavelength")
                    {
                        dr["Wavelength"] =  li[0].WaveLength ;
                    }

                    //here each threshold is at index 0.
                    if (thresholdControl.Key == "MinPowerFail")
                    {
                        // The apply flag is checked first; FillMinPower writes nothing when the
                        // name is not the minimum power name.
                        if (Convert.ToBoolean(li[0].IsApply.Value))
                        {
                            FillMinPower(dr, li[0].FailValue.DisplayValue, li[0].FailValue.Unit, li[0].Name, "MinPowerFail");
                        }
                        else
                        {
                            dr["MinPowerFail"] = "---";
                        }
                    }

                    if (thresholdControl.Key == "MinPowerFailWithUnit")
                    {
                        if (Convert.ToBoolean(li[0].IsApply.Value))
                        {
                            FillMinPower(dr, li[0].FailValue.DisplayValue, li[0].FailValue.Unit, li[0].Name, "MinPowerFailWithUnit");
                        }
                        else
                        {
                            dr["MinPowerFailWithUnit"] = "---";
                        }
                    }
                    else if (thresholdControl.Key == "MinPowerApply")
                    {
                        dr["MinPowerApply"] = Convert.ToBoolean(li[0].IsApply.Value);
                    }

                    if (thresholdControl.Key == "OPMMinRelativePowerFail")
                    {
                        // A relative threshold whose name does not match leaves the column unset
                        // even when it is applied.
                        if (Convert.ToBoolean(li[1].IsApply.Value))
                        {
                            FillRelativePower(dr, li[1].FailValue.DisplayValue, li[1].FailValue.Unit, li[1].Name, "OPMMinRelativePowerFail");
                        }
                        else
                        {
                            dr["OPMMinRelativePowerFail"] = "---";
                        }
                    }
                    else if (thresholdControl.Key == "OPMMinRelativePowerApply")
                    {
                        dr["OPMMinRelativePowerApply"] = Convert.ToBoolean(li[1].IsApply.Value);
                    }

                    // This section is for OPM Relative Wavelength threshold
                    if (thresholdControl.Key == "PredefinedThresholds")
                    {
                        //It is an Wavelength threshold and found that we can store different name
                        dr["PredefinedThresholds"] = li[0].PredefinedThresholdName;
                    }

                }
                
                // As of now it is required to calculate match id its on A/C
                OpmPpmOlmFileProcessing.FillMatchId(dt, measurement, dr, reportDataSet);
                // Ids are filled from the measurement before the row joins dt.
                OpmPpmOlmFileProcessing.FillUniqueId(dt, measurement, dr);

                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Writes the minimum relative power only when the item name equals the resource's full
        /// name.
        /// </summary>
        private static void FillRelativePower(DataRow dr,string displayValue , string thresholdsUnit , string thresholdsName, string columnName)
        {
            //Since we are reading more steps from xml xsd so validation of unit is not required.

            //We are using comparission here to avoid short names like OPMMinREl, PPMMinRel during comparission with Xsd file. Now we will get full name.
            if (thresholdsName == Properties.Resource.MinimumRelativePower)
            {
                double tmpWaveLength = Convert.ToDouble(displayValue);
                Kernos.Unit tmpUnit;
                bool isThUnit_microW = false;
                bool isThUnit_dB = false;

                if (thresholdsUnit == "µW")
                { // µW issue is there  while compare, we should revert upto all measuremnt 
                    tmpUnit = Kernos.Unit.uW; isThUnit_microW = true;
                }
                else if (thresholdsUnit == "dB")
                { // for handheld OPM dB issue dB =>MicroWatt while comparision
                    tmpUnit = Kernos.Unit.dB; isThUnit_dB = true;
                }
                else
                { tmpUnit = (Kernos.Unit)Enum.Parse(typeof(Kernos.Unit), thresholdsUnit); }
                if (isThUnit_microW)
                { tmpWaveLength *= 1000; }

                // dB values are only rounded and formatted, not converted, since they are
                // relative.
                if (isThUnit_dB)
                {
                    var dbValue = Math.Round((tmpWaveLength), 2, MidpointRounding.AwayFromZero);
                    dr[columnName] = dbValue.ToString("F3");
                }
                else
                {
                    var dbValue = Math.Round((Kernos.Convert.ToUnit(tmpWaveLength, tmpUnit, (Kernos.Unit)221003)), 2, MidpointRounding.AwayFromZero);
                    dr[columnName] = dbValue.ToString("F3");
                }
            }
        }
        /// <summary>
        /// Writes the minimum power only when the item name equals the resource's full name.
        /// </summary>
        private static void FillMinPower(DataRow dr, string displayValue, string thresholdUnit, string thresholdName, string columnName)
        {

            //We are using comparission here to avoid short names like OPMMinREl, PPMMinRel during comparission with Xsd file. Now we will get full name.
            if (thresholdName == Properties.Resource.MinimumPower)
            {
                double tmpWaveLength = Convert.ToDouble(displayValue);
                Kernos.Unit tmpUnit;
                bool isThUnit_microW = false;


                if (thresholdUnit == "µW")
                { // µW issue is there  while compare, we should revert upto all measuremnt 
                    tmpUnit = Kernos.Unit.uW; isThUnit_microW = true;
                }
                else
                { tmpUnit = (Kernos.Unit)Enum.Parse(typeof(Kernos.Unit), thresholdUnit); }

                if (isThUnit_microW)
                { tmpWaveLength *= 1000; }

                double tmpCalWaveLenth = Math.Round((Ralsanex.Kernos.Convert.ToUnit(tmpWaveLength, tmpUnit, (Kernos.Unit)221003)), 2, MidpointRounding.AwayFromZero); // getting trouble during Serilazation process

                if(columnName == "MinPowerFailWithUnit")
                {
                    // This uses the parsed enum name, so µW shows as MicroWatt rather than the
                    // symbol that was entered.
                    dr[columnName] = $"{displayValue} {tmpUnit.ToString()}";
                }
                else
                {
                    dr[columnName] = tmpCalWaveLenth.ToString("F3");
                }
                
            }
        }
    }
}
