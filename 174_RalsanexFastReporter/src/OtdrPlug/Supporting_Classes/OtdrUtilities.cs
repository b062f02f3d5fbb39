/*
 * Static helpers for OTDR measurements. One formats a measurement's pulse width as text, and the
 * other decides from the feature controller's per-type switches whether batch processing is
 * allowed.
 */
using System;
using System.Collections.Generic;

using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Otdr;

using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.OtdrPlug.Classes;

namespace Ralsanex.FastReporter.OtdrPlug.Supporting_Classes
{
    public static class OtdrUtilities
    {
        #region  [public]

        /// <summary>
        /// Pulse comes from the single trace of an OtdrMeasurement, or otherwise from TraceAB of a
        /// bidirectional trace, and is scaled by 10^9 to nanoseconds. A 1e-8 s pulse becomes about
        /// 10 and is shown in ns. A 5e-6 s pulse becomes about 5000, is divided by 1000 and is
        /// shown in µs. ToString applies the current culture's decimal separator.
        /// </summary>
        public static string GetMeasurementPulseInTime(IMeasurement measurement)
        {
            string pulseUnit;
            double pulsen;
            if (measurement is OtdrMeasurement)
                pulsen = ((SinglePulseTrace)measurement.MeasurementReaderObject).Pulse * Math.Pow(10, 9);
            else
                pulsen = ((SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB).Pulse * Math.Pow(10, 9);

            if ((pulsen / 1000) >= 1)
            {
                pulseUnit = "µs";
                pulsen = pulsen / 1000;
            }
            else
                pulseUnit = "ns";

            string imagePulseTime = pulsen.ToString() + " " + pulseUnit;

            return imagePulseTime;
        }

        /// <summary>
        /// A single type looks up its own switch. A comma marks the bidirectional case, which needs
        /// both the OTDR and BDR entries. A type with no entry is never supported. If a switch is
        /// false (either one, in the bidirectional case), only zero or one measurement qualifies;
        /// if it is true, any count does. For example, "OTDR" switched off with three measurements
        /// gives false.
        /// </summary>
        public static bool IsSupportBatchProcessing(List<IMeasurement> measurements, string selectedType)
        {
            bool result = false;
            var featureController = ServiceRepository.FeatureController;

            if (!selectedType.Contains(","))
            {
                if (featureController.BatchProcessing.ContainsKey(selectedType))
                {
                    if (featureController.BatchProcessing[selectedType] == false)
                    {
                        if (measurements.Count <= 1)
                            result = true;
                    }
                    else
                        result = true;
                }
            }
            else//bdr
            {
                if ((featureController.BatchProcessing.ContainsKey("OTDR")) && (featureController.BatchProcessing.ContainsKey("BDR")))
                {
                    if ((featureController.BatchProcessing["BDR"] == false) || (featureController.BatchProcessing["OTDR"] == false))
                    {
                        if (measurements.Count <= 1)
                            result = true;
                    }
                    else
                        result = true;
                }
            }

            return result;
        }

        #endregion
    }
}
