namespace Ralsanex.FastReporter.OtdrOlm.ExcelReports
{
    using Ralsanex.FastReporter.ContractLayer;

      using System.Data;
    using System.Globalization;

    using Ralsanex.Olm;
    
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
    using System;
    using Ralsanex.FastReporter.ContractLayer.Enums;

    /// <summary>
    /// Class that defines all items of the report excel file.
    /// </summary>
    public static class OtdrOlmReportInformation
    {
        #region Public Methods

        /// <summary>
        /// This method gets all specific thresholds specified by the user for Special Event.
        /// </summary>
        /// <param name="measurement">Get Measurement instance.</param>  
        /// <param name="usedThresholdItems">usedThresholdItems.</param> 
        /// <param name="thresholdName">converted header value.</param>  
        public static void GetSpecifiedThresholdsFromMeasurement(IMeasurement measurement, List<ThresholdItem> usedThresholdItems, string thresholdName)
        {
            // This collects every threshold whose name matches, which may be none or several.
            // Items are appended to the caller's list and duplicates are not removed.
            var thresholdItem = measurement.MeasurementThresholds.ToList()
                .FindAll(t => t.Name == thresholdName);
            usedThresholdItems.AddRange(thresholdItem);
        }


        /// <summary>
        /// This method gets all specific thresholds specified by the user for Splitter loss threshold.
        /// </summary>
        /// <param name="measurement">Get Measurement instance.</param>  
        /// <param name="usedThresholdItems">usedThresholdItems.</param>
        /// <param name="thresholdName">Name of the threshold.</param>
        public static void GetSpecifiedSplitterLossThresholdsFromMeasurement(IMeasurement measurement, List<ThresholdItem> usedThresholdItems, string thresholdName)
        {
            // The thresholdName argument is ignored here. Matching is done only on a loss type of
            // "Splitter Loss", so it fails for any other spelling or casing.
            var thresholdItem = measurement.MeasurementThresholds.ToList()
                .FindAll(t => t.ThresholdsTypeLoss.Equals("Splitter Loss"));
            usedThresholdItems.AddRange(thresholdItem);
        }

        /// <summary>
        ///  Method to fill dynamic element table with threshold values.
        /// </summary>
        /// <param name="dt"> The Element table.</param>
        /// <param name="dr">The DataRow instance.</param>
        /// <param name="threshold">The threshold item.</param>
        public static void FillDynamicElementThresholds(DataTable dt, DataRow dr, ThresholdItem threshold)
        {
            // Each column is written only if the table has it, so callers can pass tables with any
            // subset of these columns.
            if (dt.Columns.Contains("HiddenThresholdName"))
            {
                // Semicolons are replaced with spaces, for example "Splice;Loss" becomes "Splice
                // Loss".
                dr["HiddenThresholdName"] = threshold.Name.Replace(";", " "); // Name is added for internal purpose.                
            }

            if (dt.Columns.Contains("ThresholdName"))
            {
                dr["ThresholdName"] = GetThresholdName(threshold);
            }

            if (dt.Columns.Contains("FailValue"))
            {
                dr["FailValue"] = GetFailValueForThreshold(threshold);
            }

            if (dt.Columns.Contains("Wavelength"))
            {
                dr["Wavelength"] = GetWavelength(threshold);
            }

            if (dt.Columns.Contains("IsApply"))
            {
                // IsApply is stored as its string form, for example "True".
                dr["IsApply"] = threshold.IsApply + string.Empty;
            }
        }

        /// <summary>
        /// Method to get the wave length.
        /// </summary>
        /// <param name="threshold">Threshold item.</param>
        /// <returns>Wave length.</returns>
        private static string GetWavelength(ThresholdItem threshold)
        {
            // The invariant culture keeps a decimal point in the wavelength whatever the user's
            // locale. A missing wavelength becomes an empty cell.
            return threshold.WaveLength.HasValue ? threshold.WaveLength.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// Method to get the Fail Value.
        /// </summary>
        /// <param name="threshold">Threshold item</param>
        /// <returns>Fail Value.</returns>
        public static string GetFailValueForThreshold(ThresholdItem threshold)
        {
            // An empty or null display value is shown as "---", the same placeholder that
            // GetPowerValue uses for a missing power.
            return string.IsNullOrEmpty(threshold.FailValue.DisplayValue) ? "---" : threshold.FailValue.DisplayValue;
        }
        /// <summary>
        /// Get Threshold Name.
        /// </summary>
        /// <param name="threshold">Threshold item.</param>
        /// <returns>Threshold name.</returns>
        private static string GetThresholdName(ThresholdItem threshold)
        {
            // DisplayName is preferred and Name is the fallback. In both cases semicolons become
            // spaces.
            return string.IsNullOrEmpty(threshold.DisplayName) ? threshold.Name.Replace(";", " ") : threshold.DisplayName.Replace(";", " ");
        }
        #endregion
    }
}
