/*
 * Writes the expected values of failed compliance results back onto the traces of an OtdrData so
 * the measurement matches the template. AutoCorrect routes each result by which localized setting
 * name its Parameter text contains. Index of refraction and backscatter go to the trace for the
 * result's wavelength. Helix factor and the four event-detection thresholds go to every
 * single-pulse trace and to both directions of every bidirectional trace. The per-trace correctors
 * parse and store the value, refresh positions or rerun event analysis, and mark the result as
 * fixed.
 */
using Ralsanex.Compliance.Common;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Otdr;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using RalsanexProperties = Ralsanex.Compliance.OTDR.Properties;
using Convert = System.Convert;

namespace Ralsanex.Compliance.OTDR
{
    internal static class OtdrTestSettingCorrector
    {
        /// <summary>
        /// Branches are tested in order and only the first match applies, so a Parameter containing
        /// several names is corrected once. Results matching no name keep their AutoCorrectStatus
        /// unchanged.
        /// </summary>
        internal static void AutoCorrect(List<ValidatorResults> results, OtdrData otdrData)
        {            
            foreach (ValidatorResults result in results)
            {
                if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.IOR))
                {
                    // The wavelength is read back from the Parameter text. A bidirectional match
                    // gets both directions corrected with the same value.
                    Measure tr = OtdrComplianceUtilities.GetWavelengthSpecificTrace(otdrData, OtdrComplianceUtilities.GetWavelength(result.Parameter));
                    if (tr is SinglePulseTrace trace)
                    {
                        AutoCorrectPhysicalFiberCharacteristics(OtdrTestSettingParam.Ior, trace, result);
                    }
                    else if (tr as BidirectionalTrace is BidirectionalTrace)
                    {
                        BidirectionalTrace bidirTrace = tr as BidirectionalTrace;
                        AutoCorrectPhysicalFiberCharacteristics(OtdrTestSettingParam.Ior, bidirTrace.TraceAB, result);
                        AutoCorrectPhysicalFiberCharacteristics(OtdrTestSettingParam.Ior, bidirTrace.TraceBA, result);
                    }
                }
                else if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.Backscatter))
                {
                    Measure tr = OtdrComplianceUtilities.GetWavelengthSpecificTrace(otdrData, OtdrComplianceUtilities.GetWavelength(result.Parameter));
                    if (tr is SinglePulseTrace trace)
                    {
                        AutoCorrectPhysicalFiberCharacteristics(OtdrTestSettingParam.Backscatter, trace, result);
                    }
                    else if (tr as BidirectionalTrace is BidirectionalTrace)
                    {
                        BidirectionalTrace bidirTrace = tr as BidirectionalTrace;
                        AutoCorrectPhysicalFiberCharacteristics(OtdrTestSettingParam.Backscatter, bidirTrace.TraceAB, result);
                        AutoCorrectPhysicalFiberCharacteristics(OtdrTestSettingParam.Backscatter, bidirTrace.TraceBA, result);
                    }
                }
                else if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.HelixFactor))
                {
                    AutoCorrectAllMeasurements(OtdrTestSettingParam.HelixFactor, otdrData, result, AutoCorrectPhysicalFiberCharacteristics);
                }
                else if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.Splice_Loss_Threshold))
                {
                    AutoCorrectAllMeasurements(OtdrTestSettingParam.SpliceLossDetectionThreshold, otdrData, result, AutoCorrectEventDetectionThresholds);
                }
                else if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.Reflectance_Threshold))
                {
                    AutoCorrectAllMeasurements(OtdrTestSettingParam.ReflectanceDetectionThreshold, otdrData, result, AutoCorrectEventDetectionThresholds);
                }
                else if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.Splitter_Detection_Threshold))
                {
                    AutoCorrectAllMeasurements(OtdrTestSettingParam.SplitterDetectionThreshold, otdrData, result, AutoCorrectEventDetectionThresholds);
                }
                else if (result.Parameter.Contains(Ralsanex.Compliance.Common.Properties.Resources.End_Of_Fiber_Threshold))
                {
                    AutoCorrectAllMeasurements(OtdrTestSettingParam.EndOfFiberDetectionThreshold, otdrData, result, AutoCorrectEventDetectionThresholds);
                }
            }
        }

        /// <summary>
        /// Positions are recalculated first so that event analysis sees current fiber settings. The
        /// analysis runs with KeepSpanStart and KeepSpanEnd set, so the trace's own
        /// IncludeSpanStart and IncludeSpanEnd are saved beforehand and restored afterwards. Traces
        /// that are not single-pulse arrive here as null and are skipped.
        /// </summary>
        private static void ReanalyzeReAnalyzeTrace(SinglePulseTrace trace)
        {
            if (trace == null)
            {
                return;
            }

            bool spanstart = trace.IncludeSpanStart;
            bool spanend = trace.IncludeSpanEnd;

            trace.RecalculatePositions();

            Ralsanex.Otdr.SignalProcessing.EventAnalysis eventanalysis = new Ralsanex.Otdr.SignalProcessing.EventAnalysis() { KeepSpanStart = true, KeepSpanEnd = true, Trace = trace };

            eventanalysis.Analyse();

            trace.IncludeSpanStart = spanstart;
            trace.IncludeSpanEnd = spanend;
        }

        /// <summary>
        /// The same ValidatorResults is applied to every trace, so its status is written once per
        /// trace with the same text.
        /// </summary>
        private static void AutoCorrectAllMeasurements(OtdrTestSettingParam parameter, OtdrData otdrData, ValidatorResults result, Action<OtdrTestSettingParam, Trace, ValidatorResults> autoCorrectMethod)
        {
            foreach (SinglePulseTrace spulse in otdrData.SinglePulseTraces)
            {
                autoCorrectMethod(parameter, spulse, result);
            }
            foreach (BidirectionalTrace bidir in otdrData.BidirectionalTraces)
            {
                autoCorrectMethod(parameter, bidir.TraceAB, result);
                autoCorrectMethod(parameter, bidir.TraceBA, result);
            }
        }
        private static void AutoCorrectEventDetectionThresholds(OtdrTestSettingParam parameter, Trace trace, ValidatorResults result)
        {
            if (trace != null)
            {
                if (trace.EventDetectionThresholds == null)
                {
                    trace.EventDetectionThresholds = new EventDetectionThresholds();
                }
                switch (parameter)
                {
                    case OtdrTestSettingParam.SpliceLossDetectionThreshold:
                        trace.EventDetectionThresholds.SpliceLoss = Convert.ToDouble(result.ExpectedValue.Replace("dB", string.Empty).Trim());
                        break;
                    case OtdrTestSettingParam.ReflectanceDetectionThreshold:
                        trace.EventDetectionThresholds.Reflectance = Convert.ToDouble(result.ExpectedValue.Replace("dB", string.Empty).Trim());
                        break;
                    case OtdrTestSettingParam.EndOfFiberDetectionThreshold:
                        // WDM main and tunable single-pulse traces keep a separate end-of-fiber
                        // threshold. Any other trace, including one that is not single-pulse, gets
                        // the general one.
                        SinglePulseTrace singleTrace = trace as SinglePulseTrace;
                        if ((singleTrace != null && singleTrace.TraceType == OtdrTraceType.WdmMain) ||
                            (singleTrace != null && singleTrace.TraceType == OtdrTraceType.Tunable))
                        {
                            trace.EventDetectionThresholds.EndOfFiberWDM = Convert.ToDouble(result.ExpectedValue.Replace("dB", string.Empty).Trim());
                        }
                        else
                        {
                            trace.EventDetectionThresholds.EndOfFiber = Convert.ToDouble(result.ExpectedValue.Replace("dB", string.Empty).Trim());
                        }
                        break;
                    case OtdrTestSettingParam.SplitterDetectionThreshold:
                        // Setting a splitter threshold also switches splitter detection on.
                        trace.EventDetectionThresholds.SplitterDetection = true;
                        trace.EventDetectionThresholds.SplitterDetectionThreshold = Convert.ToDouble(result.ExpectedValue.Replace("dB", string.Empty).Trim());
                        break;
                }

                ReanalyzeReAnalyzeTrace(trace as SinglePulseTrace);
                // The status is set even when no switch case handled the parameter.
                result.AutoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Correctable + " - " + Ralsanex.Compliance.Common.Properties.Resources.Fixed;

            }
        }
        /// <summary>
        /// Only the first physical characteristics entry is edited, and one is created when the
        /// collection is missing or empty. IOR and helix factor change distances, so only positions
        /// are recalculated; backscatter gets the full reanalysis. IOR text is parsed as it stands,
        /// backscatter after removing "dB", and helix factor after removing " %".
        /// </summary>
        private static void AutoCorrectPhysicalFiberCharacteristics(OtdrTestSettingParam parameter, Trace trace, ValidatorResults result)
        {
            if (trace != null)
            {
                if (trace.PhysicalFiberCharacteristics == null)
                {
                    trace.PhysicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
                }

                if (trace.PhysicalFiberCharacteristics.Count == 0)
                {
                    trace.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
                }

                switch (parameter)
                {
                    case OtdrTestSettingParam.Ior:
                        trace.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(result.ExpectedValue);
                        (trace as SinglePulseTrace)?.RecalculatePositions();
                        break;
                    case OtdrTestSettingParam.Backscatter:
                        trace.PhysicalFiberCharacteristics[0].Rbs = Convert.ToDouble(result.ExpectedValue.Replace("dB", string.Empty).Trim());
                        ReanalyzeReAnalyzeTrace(trace as SinglePulseTrace);
                        break;
                    case OtdrTestSettingParam.HelixFactor:
                        trace.PhysicalFiberCharacteristics[0].HelixFactor = Convert.ToDouble(result.ExpectedValue.Replace(" %", string.Empty));
                        (trace as SinglePulseTrace)?.RecalculatePositions();
                        break;
                }
                result.AutoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Correctable + " - " + Ralsanex.Compliance.Common.Properties.Resources.Fixed;

            }
        }
    }
}
