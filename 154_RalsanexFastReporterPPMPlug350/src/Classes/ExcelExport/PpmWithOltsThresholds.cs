using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using unit = Ralsanex.Kernos.Unit;

namespace Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport
{
    /// <summary>
    /// Adds warning columns to the maximum and minimum rows and fills them only for PPM
    /// measurements.
    /// </summary>
    class PpmWithOltsThresholds : IThresholdsFilling
    {
       
        public void FillThresholds(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, DataSet reportDataSet, Dictionary<double, List<ThresholdItem>> wavelengthThresholds)
        {
            
            //WavelengthThresholds is Dictionary<key, List<ThresholdItem>>. In ThresHold wise: ex: Max-PowerFail, MinPowerFail, OPmMinRelative... ect ect.
            foreach (KeyValuePair<double, List<ThresholdItem>> kv in wavelengthThresholds)
            {
                DataRow dr = dt.NewRow();
                List<ThresholdItem> li = (List<ThresholdItem>)kv.Value;

                //Here key holds WaveLength while ThresholdItem KeyValuePair holds
                foreach (KeyValuePair<string, string> thresholdControl in fieldMapping)
                {

                    if (thresholdControl.Key == "Wavelength")
                    {
                        dr["Wavelength"] = li[0].WaveLength;
                    }

                    if (thresholdControl.Key == "MaxPowerFail")
                    {
                        if (Convert.ToBoolean(li[0].IsApply.Value))
                        {
                            FillMaxPower(dr, li[0].FailValue.DisplayValue, li[0].FailValue.Unit, "MaxPowerFail");
                        }
                        else
                        {
                            dr["MaxPowerFail"] = "---";
                        }
                    }

                    if (thresholdControl.Key == "MaxPowerWarning")
                    {
                        //Now* DP CHANGE: Max Power warning does not exist for PPM
                        if(measurement as PpmMeasurement != null)
                        {
                            if (Convert.ToBoolean(li[0].IsApply.Value))
                            {
                                // The maximum warning gets only the "---" placeholder, and only
                                // when the maximum threshold is applied.
                                dr["MaxPowerWarning"] = "---";
                            }

                        }
                    }
                    else if (thresholdControl.Key == "MaxPowerApply")
                    {
                        dr["MaxPowerApply"] = Convert.ToBoolean(li[0].IsApply.Value);
                    }

                    if (thresholdControl.Key == "MinPowerFail")
                    {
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

                    if (thresholdControl.Key == "MinPowerWarning")
                    {
                        //Now* DP CHANGE: Min Power warning does not exist for PPM
                        if (measurement as PpmMeasurement != null)
                        {
                            if (Convert.ToBoolean(li[1].IsApply.Value))
                            {
                                // The minimum warning uses WarningValue, not FailValue, and goes
                                // through the same unit conversion.
                                FillMaxPower(dr, li[1].WarningValue.DisplayValue, li[1].WarningValue.Unit, "MinPowerWarning");
                            }
                            else
                            {
                                dr["MinPowerWarning"] = "---";
                            }

                        }
                    }

                }
                // OLM even Threshold Used between Min And Max like OPM. When OLM file is Analyzed that time value separation become issue as like for reference, fail here it is 'IS_A_REFERENCE' but for Analyzed next column 'IS_UNKNOWN'
                // As OPM measurement have 'IS_A_REFERENCE' and then 'IS_NO_DATA' so Userlog info worked fine but In OLM case Whether the file is  'Analyzed' / 'Reference' not important.
                // It would be done for Unknown / (IS_UNKNOWN -> For OPM) AND (IS_UNKNOWN -> For OLM)

                // As of now it is required to calculate match id its on A/C
                OpmPpmOlmFileProcessing.FillMatchId(dt, measurement, dr, reportDataSet);
                OpmPpmOlmFileProcessing.FillUniqueId(dt, measurement, dr);

                dt.Rows.Add(dr);
            }

    }


        #region Normal Method
        /// <summary>
        /// Same rules as the other FillMaxPower methods: µW is scaled by 1000, then converted and
        /// rounded to two places.
        /// </summary>
        private static void FillMaxPower(DataRow dr, string displayValue, string thresholdsUnit, string columnName)
        {
            double tmpWaveLength = Convert.ToDouble(displayValue);
            unit tmpUnit;
            bool isThUnit_microW = false;

            if (thresholdsUnit == "µW")
            { // µW issue is there  while compare, we should revert upto all measuremnt 
                tmpUnit = unit.uW; isThUnit_microW = true;
            }
            else
            { tmpUnit = (unit)Enum.Parse(typeof(unit), thresholdsUnit); }

            if (isThUnit_microW)
            { tmpWaveLength *= 1000; }
            double tmpCalWaveLenth = Math.Round((Ralsanex.Kernos.Convert.ToUnit(tmpWaveLength, tmpUnit, (unit)221003)), 2, MidpointRounding.AwayFromZero);
            dr[columnName] = tmpCalWaveLenth.ToString("F3");
        }

        #endregion
    }
}
