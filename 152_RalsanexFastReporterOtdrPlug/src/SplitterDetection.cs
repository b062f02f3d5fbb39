/*
 * Combines detection thresholds from several measurements into single values. It gives a tri-state
 * for the splitter-detection flag, the smallest splice-loss threshold and the largest end-of-fiber
 * threshold. Measurements whose reader object is not a SinglePulseTrace are skipped by the numeric
 * methods. For the check state they count as Unchecked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal class SplitterDetection
    {
        /// <summary>
        /// Builds the splitter detection thresholds check state.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <returns></returns>
        internal static CheckState? BuildSplitterDetectionThresholdsCheckState(List<IMeasurement> measurements) {
            // The state stays null only when the list is empty; the first measurement sets it.
            CheckState? checkState = null;
            foreach (var measurement in measurements) {
                // A reader object of another type becomes null through the as cast and then counts
                // as Unchecked.
                checkState = GetSplitterCheckedState(measurement.MeasurementReaderObject as SinglePulseTrace, checkState);
            }

            return checkState;
        }

        /// <summary>
        /// Builds the max splice loss detection.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <returns></returns>
        internal static double BuildMaxSpliceLossDetection(List<IMeasurement> measurements) {
            // Starting at double.MaxValue and keeping smaller values gives the minimum. For
            // example, 0.2, 0.05 and 0.1 give 0.05. With no single-pulse traces the result is
            // double.MaxValue.
            var spliceLossValue = double.MaxValue;
            foreach (var measurement in measurements) {
                if (!(measurement.MeasurementReaderObject is SinglePulseTrace trace)) continue;
                if (spliceLossValue <= trace.EventDetectionThresholds.SpliceLoss) continue;
                spliceLossValue = trace.EventDetectionThresholds.SpliceLoss;
            }

            return spliceLossValue;
        }

        /// <summary>
        /// Builds the min end of fiber detection.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <returns></returns>
        internal static double BuildMinEndOfFiberDetection(List<IMeasurement> measurements) {
            // Starting at 0 and keeping larger values gives the maximum. The result stays 0 when
            // there are no single-pulse traces or every threshold is 0 or below.
            var endOfFiberValue = 0.0;
            foreach (var measurement in measurements) {
                var trace = measurement.MeasurementReaderObject as SinglePulseTrace;
                if (trace == null) continue;
                // CWDM and DWDM traces are compared on their WDM end-of-fiber threshold, and all
                // other traces on the standard one.
                if(trace.TraceType == OtdrTraceType.Cwdm ||
                     trace.TraceType == OtdrTraceType.Dwdm) {
                    if (endOfFiberValue >= trace.EventDetectionThresholds.EndOfFiberWDM) continue;
                    endOfFiberValue = trace.EventDetectionThresholds.EndOfFiberWDM;
                }
                else {
                    if (endOfFiberValue >= trace.EventDetectionThresholds.EndOfFiber) continue;
                    endOfFiberValue = trace.EventDetectionThresholds.EndOfFiber;
                }
            }

            return endOfFiberValue;
        }

        /// <summary>
        /// Gets the state of the splitter checked.
        /// </summary>
        /// <param name="traces">The traces.</param>
        /// <param name="checkState">State of the check.</param>
        /// <returns></returns>
        private static CheckState? GetSplitterCheckedState(SinglePulseTrace traces, CheckState? checkState) {
            var value = CheckState.Unchecked;
            // A trace counts as Checked only if it is single-pulse, on mono-mode fiber, and has
            // splitter detection turned on.
            if (traces != null && PhysicalFiberCharacteristics.IsMonoModeFiber(traces.FirstPhysicalFiberCharacteristics.FiberCode)) {
                value = traces.EventDetectionThresholds.SplitterDetection ? CheckState.Checked : CheckState.Unchecked;
            }
            if (checkState == null) {
                checkState = value;
                return checkState;
            }

            // Mixed values give Indeterminate, which then stays. For example, Checked then
            // Unchecked gives Indeterminate, and a later Checked keeps it Indeterminate.
            if (checkState != CheckState.Indeterminate 
                && !checkState.Value.Equals(value)) {
                checkState = CheckState.Indeterminate;
            }
            return checkState;
        }
    }
}
