#region Using

using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using System;
using System.Globalization;
using System.Linq;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

#endregion

namespace Ralsanex.FastReporter.Olts.OPM
{
    public static class PxFileProcessing
    {
        #region Methods

        /// <summary>
        /// Returns the verdict value from OpmData result status.
        /// </summary>
        /// <param name="status">OpmData result status.</param>
        public static Verdict GetVerdict(ResultStatus status)
        {
            switch (status)
            {
                case ResultStatus.Pass:
                    {
                        return Verdict.Pass;
                    }
                case ResultStatus.Fail:
                    {
                        return Verdict.Fail;
                    }
                case ResultStatus.NotDefined:
                case ResultStatus.NotApplicable:
                case ResultStatus.Undetermined:
                default:
                    {
                        return Verdict.Undetermined;
                    }
            }
        }

        /// <summary>
        /// Applies thresholds and sets the status of each reading and of the data.
        /// </summary>
        /// <param name="opmData">Readings with thresholds.</param>
        public static void ApplyThresholds(OpmData opmData)
        {
            // The test status starts at Pass and is overwritten by each NotApplicable or Fail
            // reading, but a Fail is never replaced by NotApplicable.
            ResultStatus testStatus = ResultStatus.Pass;
            foreach (OpmMeasurement opmMeasurement in opmData.Measurements)
            {
                foreach (OpmReading opmReading in opmMeasurement.Readings)
                {
                    bool isUnderLow = false;
                    bool isOverHigh = false;
                    bool isNotApplicable = false;

                    // A reading limited high or low has no usable number, but it still fails
                    // against the matching threshold.
                    switch (opmReading.Validity)
                    {
                        //Limited High
                        case ReadingValidity.Overrange:
                            isOverHigh = true;
                            break;
                        //Limited Low
                        case ReadingValidity.Underrange:
                            isUnderLow = true;
                            break;
                        //Non Existing
                        case ReadingValidity.Invalid:
                            isNotApplicable = true;
                            break;
                    }

                    if (isNotApplicable)
                    {
                        // A non-existing reading also sets the overall status to NotApplicable,
                        // unless an earlier reading failed.
                        opmReading.Status = ResultStatus.NotApplicable;
                        if (testStatus != ResultStatus.Fail) testStatus = ResultStatus.NotApplicable;
                        continue;
                    }

                    double opmDoubleReading = double.NaN;

                    if (!isOverHigh && !isUnderLow)
                    {
                        // The formatted value is a number followed by a space and a unit, and only
                        // the number before the space is parsed, using invariant culture.
                        opmDoubleReading = Convert.ToDouble(opmReading.Formatted.Log.Split(' ')[0],
                            CultureInfo.InvariantCulture);
                    }

                    // A measurement with neither threshold set cannot be judged, so its reading is
                    // marked NotApplicable.
                    if (opmMeasurement.Thresholds?.Max == null && opmMeasurement.Thresholds?.Min == null)
                    {
                        opmReading.Status = ResultStatus.NotApplicable;
                        if (testStatus != ResultStatus.Fail) testStatus = ResultStatus.NotApplicable;
                        continue;
                    }

                    // With one limit missing, only the other limit is checked. A reading limited
                    // in the unchecked direction then passes.
                    if (opmMeasurement.Thresholds?.Max != null && (isOverHigh || opmDoubleReading > opmMeasurement.Thresholds.Max.Value))
                    {
                        opmReading.Status = testStatus = ResultStatus.Fail;
                        continue;
                    }

                    if (opmMeasurement.Thresholds?.Min != null && (isUnderLow || opmDoubleReading < opmMeasurement.Thresholds.Min.Value))
                    {
                        opmReading.Status = testStatus = ResultStatus.Fail;
                        continue;
                    }

                    // A passing reading does not reset the overall status.
                    opmReading.Status = ResultStatus.Pass;
                }
            }
            opmData.Status = testStatus;
        }

        /// <summary>
        /// Gets iTU channel and app name.
        /// </summary>
        /// <param name="name">Information as name,.</param>
        /// <param name="ituChannel">ITU channel.</param>
        /// <param name="appName">Application name.</param>
        public static void GetItuChannelAndAppName(string name, out string ituChannel, out string appName)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // A name beginning with "itu" in any case is treated as an ITU channel, and any
                // other non-empty name is treated as the application name.
                if (name.ToLower().StartsWith("itu", StringComparison.Ordinal))
                {
                    ituChannel = name;
                    appName = string.Empty;
                    return;
                }

                ituChannel = string.Empty;
                appName = name;
                return;
            }

            ituChannel = string.Empty;
            appName = string.Empty;
        }

        /// <summary>
        /// Gets the PX modulation value for a sequence.
        /// </summary>
        /// <param name="opmData">The OPM data.</param>
        /// <returns>Modulation string.</returns>
        public static string GetModulationValue(OpmData opmData)
        {
            string modulation = string.Empty;
            // Only the first measurement's modulation is used, so the data must contain at least
            // one measurement.
            if (!opmData.Measurements[0].Modulation.HasValue)
            {
                return modulation;
            }
            double hertz = opmData.Measurements[0].Modulation.Value;
            // Values of 1000 Hz and above are shown in kHz with decimals, so 1500 becomes "1.5
            // kHz".
            modulation = (hertz >= 1000.0 ? (hertz / 1000.0).ToString(CultureInfo.CurrentCulture) + " kHz" : hertz.ToString(CultureInfo.CurrentCulture) + " Hz");
            return modulation;
        }

        /// <summary>
        /// Gets the PX modulation value for one measurement.
        /// </summary>
        /// <param name="modulation">The modulation.</param>
        /// <returns>Modulation string.</returns>
        public static string GetPpmModulationValue(this int? modulation)
        {
            if (modulation.HasValue)
            {
                int hertz = modulation.Value;
                // Integer division drops the fraction here, so 1500 becomes "1 kHz".
                return ((modulation >= 1000) ? (hertz / 1000).ToString(CultureInfo.CurrentCulture) + " kHz" : hertz.ToString(CultureInfo.CurrentCulture) + " Hz");
            }
            return string.Empty;
        }

        #endregion
    }
}
