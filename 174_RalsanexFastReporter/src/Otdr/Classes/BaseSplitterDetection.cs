/*
 * Builds report text listing the distinct splitter-detection thresholds of the single-mode,
 * single-pulse traces in a measurement list. Each threshold is formatted with the report's loss
 * precision, and the values are separated by "; ".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.Otdr.Classes
{
    public class BaseSplitterDetection
    {
        /// <summary>
        /// Other measurements are skipped, and if none qualify the result is an empty string.
        /// Otherwise " dB" is appended: thresholds 3, 5 and 3 at loss precision 1 give "3.0; 5.0
        /// dB".
        /// </summary>
        public static string BuildSplitterDetectionThresholdsValue(List<ContractLayer.IMeasurement> measurements)
        {
            string value = string.Empty;

            foreach (ContractLayer.IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementReaderObject is Ralsanex.Otdr.SinglePulseTrace traces &&
                    Ralsanex.Otdr.PhysicalFiberCharacteristics.IsMonoModeFiber(traces.FirstPhysicalFiberCharacteristics.FiberCode))
                {
                    value = GetSplitterDetectionThresholdValue(traces, value);
                }
            }

            return string.IsNullOrEmpty(value) ? value : value + " dB";
        }

        private static string GetSplitterDetectionThresholdValue(Ralsanex.Otdr.SinglePulseTrace traces, string splitterDetectionThresholdValue)
        {
            string thresholdValue;

            double threshold = traces.EventDetectionThresholds.SplitterDetectionThreshold;

            thresholdValue = threshold.ToString("F" + OtdrPlug.OtdrProperties.CreateInstance().LossPrecisionValue);

            if (!string.IsNullOrEmpty(splitterDetectionThresholdValue))
            {
                // Splitting on the ';' and ' ' characters leaves each formatted number as its own
                // part, so a value already listed is not added twice.
                if (!splitterDetectionThresholdValue.Split("; ".ToCharArray()).Contains(thresholdValue))
                {
                    splitterDetectionThresholdValue += "; " + thresholdValue;
                }
            }
            else
            {
                splitterDetectionThresholdValue = thresholdValue;
            }

            return splitterDetectionThresholdValue;
        }
    }
}
