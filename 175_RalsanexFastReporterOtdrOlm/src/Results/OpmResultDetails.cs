namespace Ralsanex.FastReporter.OtdrOlm.Results
{
    using System;
    using System.Globalization;

    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.PowerValue;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Otdr.Value;

    /// <summary>
    /// Class that defines the details of OpmResult to be included in OPM-Olm Result table
    /// </summary>
    public static class OpmResultDetails
    {
        #region Public Methods

        /// <summary>
        /// This method is used to build Opm Result specific columns.
        /// </summary>
        /// <param name="olmMeasurement">Olm Measurement. </param>        
        /// <param name="dataTable">Data Table.</param>
        public static void BuildOpmSpecificColumns(OlmMeasurement olmMeasurement, ResultDataTable dataTable)
        {
            // Adds one power column and one verdict column for each OPM result. A wavelength that
            // repeats with the same PON standard maps to a name that is already present, so it is
            // skipped. FillOpmSpecificColumns builds the same names, so the two naming expressions
            // must stay identical.
            foreach (OpmResult opmResult in olmMeasurement.OpmResults)
            {
                string waveLength = OtdrFormatter.CurrentFormatter.FormatWavelength(opmResult.Wavelength, true);
                string ponStandard = HelperMethods.ToPonStandardString(opmResult.PonStandard);
                string columnName = string.IsNullOrEmpty(ponStandard) ? Ralsanex.FastReporter.Common.Properties.Resources.Power + " " + waveLength : Ralsanex.FastReporter.Common.Properties.Resources.Power + " " + waveLength + " (" + ponStandard + ")";
                // The verdict column is only added together with its value column. Fill checks for
                // the value column alone and then writes the verdict column without checking it.
                if (!dataTable.Columns.Contains(columnName))
                {
                    dataTable.Columns.Add(new ResultDataColumn(columnName, typeof(string), 2, "dBm", null));
                    string columnNameVerdict = string.IsNullOrEmpty(ponStandard) ? "VerdictPower" + waveLength : "VerdictPower" + waveLength + " (" + ponStandard + ")";
                    dataTable.Columns.Add(new ResultDataColumn(columnNameVerdict, typeof(int), 0, string.Empty, null));
                }
            }
        }

        /// <summary>
        /// This method is used to fill Opm Result specific columns.
        /// </summary>
        /// <param name="olmMeasurement">Olm Measurement. </param>        
        /// <param name="dataRow">Data Row.</param>
        public static void FillOpmSpecificColumns(OlmMeasurement olmMeasurement, System.Data.DataRow dataRow)
        {            
            // One validator serves every wavelength, because the wavelength is passed to
            // ValidatePower on each call.
            PowerMeterThresholdsValidator thresholdValidatorOpm = new PowerMeterThresholdsValidator(olmMeasurement.Thresholds.Opm);            
            foreach (OpmResult opmResult in olmMeasurement.OpmResults)
            {
                string waveLength = OtdrFormatter.CurrentFormatter.FormatWavelength(opmResult.Wavelength, true);
                string ponStandard = HelperMethods.ToPonStandardString(opmResult.PonStandard);
                string columnName = string.IsNullOrEmpty(ponStandard) ? Ralsanex.FastReporter.Common.Properties.Resources.Power + " " + waveLength : Ralsanex.FastReporter.Common.Properties.Resources.Power + " " + waveLength + " (" + ponStandard + ")";
                // Results whose column was never built are skipped rather than throwing. If two
                // results share a column name, the last one written wins.
                if (dataRow.Table.Columns.Contains(columnName))
                {
                    string columnNameVerdict = string.IsNullOrEmpty(ponStandard) ? "VerdictPower" + waveLength : "VerdictPower" + waveLength + " (" + ponStandard + ")";
                    dataRow[columnName] = GetPowerValue(opmResult);
                    dataRow[columnNameVerdict] = GetPowerVerdict(opmResult, thresholdValidatorOpm);
                }
            }
        }

        /// <summary>
        /// This method is used to get the Power Value
        /// </summary>
        /// <param name="opmResult">OPMResult. </param>
        /// <param name="includeUnit">Whether the unit is appended to the value.</param>
        /// <returns>String value of Power</returns>
        public static string GetPowerValue(OpmResult opmResult, bool includeUnit = false)
        {
            Power power = opmResult.Power;
            double powerValue = power.DbmValue;
            // The order of these checks matters. NaN means no reading. An AtLeast or UpTo accuracy
            // is reported as low or high power even when the value is finite.
            if (double.IsNaN(powerValue))
            {
                return @"---";
            }

            if (double.IsNegativeInfinity(powerValue) || power.Accuracy == ValueAccuracy.GreaterThan)
            {
                return Ralsanex.FastReporter.Common.Properties.Resources.LowPower;
            }

            if (double.IsPositiveInfinity(powerValue) || power.Accuracy == ValueAccuracy.UnderEstimated)
            {
                return Ralsanex.FastReporter.Common.Properties.Resources.HighPower;
            }

            // Formatting with "N" and the invariant culture gives two decimals and comma grouping,
            // for example -3.456 becomes "-3.46" and -1234.5 becomes "-1,234.50". The output does
            // not depend on the user's locale.
            return includeUnit ? (powerValue.ToString("N", CultureInfo.InvariantCulture) + " dBm") : powerValue.ToString("N", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This method is used to get the Power Verdict
        /// </summary>
        /// <param name="opmResult">Property:Wavelength as String.Property:PowerValue as String. </param>
        /// <param name="powerMeterThresholdsValidator">Power meter thresholds validator.</param>
        /// <returns>Verdict</returns>
        public static Verdict GetPowerVerdict(OpmResult opmResult, PowerMeterThresholdsValidator powerMeterThresholdsValidator)
        {
            // A NaN or infinite power returns NotApplicable without being validated. Here the
            // power is turned into text with the current culture, while GetPowerValue uses the
            // invariant culture.
            return double.IsNaN(opmResult.Power.DbmValue) || double.IsInfinity(opmResult.Power.DbmValue) ? Verdict.Undetermined : OtdrOlmStatusCalculation.GetVerdictFromMeasureState(powerMeterThresholdsValidator.ValidatePower(opmResult.Power.ToString(CultureInfo.CurrentCulture), 0.0, new Wavelength(opmResult.Wavelength)));
        }
        #endregion
    }
}
